using UnityEngine;
using System.Collections;

public class SuperRename : MonoBehaviour {
    public string Currentstring;
    public string WanttochangeString;
    public int Objnum;
    public bool isstart;
    IEnumerator pass;

    /// <summary>
    /// Runs in the editor from gizmo drawing, so ticking isstart renames objects without entering
    /// play mode. Coroutines do not resume outside play mode, so each draw steps the pass by hand.
    /// </summary>
    void OnDrawGizmos()
    {
        if(isstart)
        {
            isstart = false;
            pass = Rename();
        }
        if (pass != null && !pass.MoveNext())
            pass = null;
    }

    IEnumerator Rename()
    {
        for (int i = 0; i < Objnum; i++)
        {
            string rename = WanttochangeString + i .ToString();

            // Each pass renames the first object found by that name, so up to Objnum objects get
            // numbered names from 0; the pass ends early when none is left.
            GameObject found = GameObject.Find(Currentstring);
            if (found == null)
                break;
            found.name = rename;
            yield return rename;
        }


        isstart = false;
    }
}
