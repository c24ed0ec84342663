// A plain stand-in for TextMeshPro's text: nothing is drawn, a text is printed.
using System;
using UnityEngine;

namespace TMPro;

// Shows its text by printing it, with the object's name, when it changes.
public class TextMeshProUGUI : Component
{
    string shown;

    public string text
    {
        get { return shown; }
        set
        {
            if (value != shown)
            {
                Console.WriteLine(gameObject.name + ": " + value);
            }
            shown = value;
        }
    }
}
