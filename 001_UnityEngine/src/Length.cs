/*
 * Attribute that stores a constant's name and looks up its integer value once, when the attribute
 * is built, by reading a field of S1Common through reflection.
 */
using System;
using UnityEngine;
using System.Reflection;


public class Length : Attribute
{
    private string m_length;
    private Int32 l_value;


    public string StringLength
    {
        get
        {
            return m_length;
        }
    }
    
    public Int32 StringLengthValue
    {
        get
        {
            return l_value;
        }
    }

    public Length(string l)
    {
        m_length = l;

        // For example, "S1Common.X" becomes "X", which is the name passed to GetField. If S1Common
        // has no public field with that name, fi is null and the next line throws.
        string lValueString = l.Replace("S1Common.", "");

        FieldInfo fi = typeof(S1Common).GetField(lValueString);
        l_value = Int32.Parse(fi.GetValue(null).ToString());
    }
}
