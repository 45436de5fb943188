using System;
using UnityEngine;
/// <summary>
/// Loads the menu once VersionCheck_script has finished the update check.
/// </summary>
[System.Serializable]
public class loadMenuLevel : MonoBehaviour
{
    public bool ready;

    private bool loading;

    public virtual void Update()
    {
        if (this.ready && !this.loading)
        {
            this.loading = true;
            Stuff.Loaded = true;
            Application.LoadLevel("Menu");
        }
    }
}
