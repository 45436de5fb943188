/*
 * Fetches version, link and text strings from the update server at startup and stores them in
 * Stuff, where GUI_linkbutton reads them, then marks the LoadMenu object's loadMenuLevel as ready.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class VersionCheck_script : MonoBehaviour
{
    private string url_text;

    private string url_link;

    private string url_version;

    public VersionCheck_script()
    {
        this.url_text = "http://updates.example/kbu87/text.txt";
        this.url_link = "http://updates.example/kbu87/link.txt";
        this.url_version = "http://updates.example/kbu87/version.txt";
    }

    public virtual System.Collections.IEnumerator Start()
    {
        // All three requests start before any is awaited, so they download together, and yielding
        // on each in turn waits until all three are done.
        WWW www1 = new WWW(this.url_version);
        WWW www2 = new WWW(this.url_link);
        WWW www3 = new WWW(this.url_text);
        yield return www1;
        yield return www2;
        yield return www3;
        // Each Stuff field is overwritten only when its request returned non-null text.
        if (www1.text != null)
            Stuff.version_www = www1.text;

        if (www2.text != null)
            Stuff.star_link_www = www2.text;

        if (www3.text != null)
            Stuff.star_text_www = www3.text;

        // The loading text and the ready flag are set whatever the downloads returned.
        GameObject.Find("GUIText_loading").guiText.text = "Loading";
        ((loadMenuLevel)GameObject.Find("LoadMenu").GetComponent(typeof(loadMenuLevel))).ready = true;
    }
}
