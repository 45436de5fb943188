/*
 * Draws a button at the top of the screen that opens Stuff.star_link, using the server-fetched
 * text and link whenever the fetched version differs from the current one.
 */
using System;
using UnityEngine;
[System.Serializable]
public class GUI_linkbutton : MonoBehaviour
{
    public Font thefont;

    public Font smallfont;

    public int button_width;

    public virtual void Start()
    {
        if (Stuff.version_current != Stuff.version_www)
        {
            Stuff.star_text = Stuff.star_text_www;
            Stuff.star_link = Stuff.star_link_www;
        }

        // Width is estimated from the label length: 11 px per character when the screen is under
        // 600 px wide, else 16, so a 20-character label gets 220 or 320.
        if (Screen.width < 600)
            this.button_width = Stuff.star_text.Length * 11;
        else
            this.button_width = Stuff.star_text.Length * 16;
    }

    public virtual void OnGUI()
    {
        if (Screen.width < 600)
            GUI.skin.font = smallfont;
        else
            GUI.skin.font = thefont;
        
        // A zero width, as from an empty label, hides the button.
        if (this.button_width != 0)
            if (GUI.Button(new Rect(Screen.width / 3.3f, 5, this.button_width, 50), Stuff.star_text))
            {
                Application.OpenURL(Stuff.star_link);
            }
    }
}
