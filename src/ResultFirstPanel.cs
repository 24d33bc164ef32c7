/*
 * Forwards `OnFunction` calls to the linked `ResultDlg`'s `GoldAnimation`.
 */
using UnityEngine;

public class ResultFirstPanel : MonoBehaviour
{

    public ResultDlg resultDlg;
    public void OnFunction()
    {
        resultDlg.GoldAnimation();
    }
}
