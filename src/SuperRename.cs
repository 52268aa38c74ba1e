using UnityEngine;
using System.Collections;

public class SuperRename : MonoBehaviour {
    public string Currentstring;
    public string WanttochangeString;
    public int Objnum;
    public bool isstart;

    /// <summary>
    /// Runs in the editor from gizmo drawing, so ticking isstart renames objects without entering
    /// play mode.
    /// </summary>
    void OnDrawGizmos()
    {
        if(isstart)
        {
            isstart = false;
            StartCoroutine(Rename());
        }
    }

    IEnumerator Rename()
    {
        for (int i = 0; i < Objnum; i++)
        {
            string rename = WanttochangeString + i .ToString();

            // Each pass renames the first object found by that name, so up to Objnum objects get
            // numbered names from 0.
            GameObject.Find(Currentstring).name = rename;
            yield return rename;
        }


        isstart = false;
    }
}
