/*
 * When disabled, this resets every listed button label to its normal colours, so no label stays in
 * the pressed look.
 */
using System.Collections.Generic;
using UnityEngine;

public class TextClrReset : MonoBehaviour {

    public List<FntClrChange> ColorResetBtns;

    void OnDisable() {
        for (int i=0;i < ColorResetBtns.Count; i++)
        {
            ColorResetBtns[i].MouseReleaseOnButton ();
        }
    }
}
