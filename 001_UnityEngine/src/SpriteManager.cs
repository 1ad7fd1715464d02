/*
 * Keeps every sprite from the SpriteAtlas assets under the Resources path "Atlases/" in one
 * dictionary keyed by sprite name. Awake sets the static Instance, loads the atlases and keeps the
 * object across scene loads. The static Get methods look names up through Instance, so calling
 * them before any SpriteManager has awoken throws a NullReferenceException. Unknown, null or empty
 * names return null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// 精灵管理器
/// </summary>
public class SpriteManager : MonoBehaviour
{
    /// <summary>
    /// 精灵字典
    /// </summary>
    private Dictionary<string, Sprite> m_spritesDic = new Dictionary<string, Sprite>();
    private SpriteAtlas[] atlaseArray;

    /// <summary>
    /// 管理器
    /// </summary>
    public static SpriteManager Instance { get; private set; }

    private void Awake()
    {
        // Each new SpriteManager replaces Instance and loads its own copy of the sprites.
        Instance = this;
        Init();
        DontDestroyOnLoad(this);
    }

    private void Start()
    {
        Debug.Log("精灵管理器初始化完毕");
    }

    /// <summary>
    /// 初始化路径
    /// </summary>
    public void Init()
    {
        atlaseArray = Resources.LoadAll<SpriteAtlas>("Atlases/");
        
        for (int i = 0; i < atlaseArray.Length; i++)
        {
            if (atlaseArray[i] == null)
            {
                continue;
            }
            AddSprite(atlaseArray[i]);
        }
    }

    private void AddSprite(SpriteAtlas atlas)
    {
        // The array is sized to the atlas's sprite count so GetSprites fills it completely.
        Sprite[] sprites = new Sprite[atlas.spriteCount];

        atlas.GetSprites(sprites);

        for (int i = 0; i < sprites.Length; i++)
        {
            if (sprites[i] == null)
            {
                continue;
            }
            AddSpriteInDic(sprites[i].name, sprites[i]);
        }
    }

    /// <summary>
    /// 将精灵加入字典
    /// </summary>
    private void AddSpriteInDic(string spritName, Sprite sp)
    {

        // GetSprites hands back clones named with a "(Clone)" suffix, so the suffix is cut off to
        // key by the plain sprite name; a name that starts with "(Clone)" is kept whole.
        int index = spritName.IndexOf("(Clone)");

        if (index > 0)
        {
            spritName = spritName.Substring(0, index);
        }

        // When two atlases hold the same name, the first one loaded wins and later ones are only
        // logged.
        if (m_spritesDic.ContainsKey(spritName))
        {
            Debug.LogError(string.Format("精灵名 {0} 有重复", spritName));
            return;
        }
        m_spritesDic.Add(spritName, sp);
    }

    /// <summary>
    /// 获取精灵图片
    /// </summary>
    private Sprite GetSprite(string spriteName)
    {
        if (spriteName == null)
        {
            return null;
        }

        if (spriteName == string.Empty)
        {
            return null;
        }

        if (!m_spritesDic.ContainsKey(spriteName))
        {
            return null;
        }
        return m_spritesDic[spriteName];
    }

    /// <summary>
    /// 获取精灵图片
    /// </summary>
    public static Sprite Get(string spriteName)
    {
        return Instance.GetSprite(spriteName);
    }

    /// <summary>
    /// 获取精灵图片
    /// </summary>
    public static Sprite Get(string spriteName, params object[] args)
    {
        // The name is built with string.Format first, e.g. Get("icon_{0}", 3) looks up "icon_3".
        return Instance.GetSprite(string.Format(spriteName, args));
    }
}
