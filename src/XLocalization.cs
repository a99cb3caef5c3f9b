/*
 * Holds a UI language choice and a list of font name strings on a component; Start does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class XLocalization : MonoBehaviour
{
    //===========================

    public enum eUILanguage
    {
        KOREAN,
        ENGLISGH,
    }

    //===========================

    public eUILanguage language;
    public List<string> fontList = new List<string>();

    //===========================

    // Use this for initialization
    void Start ()
    {
    }
}
