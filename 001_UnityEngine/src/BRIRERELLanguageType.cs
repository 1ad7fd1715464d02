using UnityEngine;


public enum BRIRERELLanguageType
{

    zh,             //=0  Chinese
    en,             //=1  English
    ja,             //=2  Japanses
    zhHant,         //=3  zhHant
    de,             //=4  德语
    es,             //=5  西班牙语
    ko,             //=6  韩语
    fr,             //=7  法语
    ru,             //=8  俄语
    UNDEFINED = -1, // no language chosen yet

}
