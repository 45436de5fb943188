using Boo.Lang.Runtime;
using System;
using UnityEngine;
[System.Serializable]
public class besttime_text : MonoBehaviour
{
    public int level;

    public virtual void Start()
    {
        (this.guiText).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Best Time:  ", Stuff.best_times[this.level]), "s");
    }

    public virtual void Main()
    {
    }
}
