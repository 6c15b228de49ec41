/*
 * Holds a saved layout as a list of SnapObject entries plus a lookup from each entry's hierarchy
 * hash to its index. SetSnapData records a GameObject's state, adding or overwriting its entry.
 * GetSnapData writes a stored entry back onto a matching GameObject. Combine blends two snapshots.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;

[CreateAssetMenu(fileName = "Snapshot", menuName = "Create Snapshot", order = 1)]
public class SnapData : ScriptableObject
{

    public string Name;
    /// <summary>
    /// Unity does not serialize Dictionary fields, so after the asset is loaded this map is empty
    /// and is rebuilt from SnapList on first lookup.
    /// </summary>
    public Dictionary<string,int> SnapMap;
    public List<SnapObject> SnapList;
    /// <summary>
    /// A new snapshot whose entries, matched by hashcode, lie value of the way from min (0) to
    /// max (1).
    /// </summary>
    public static SnapData Combine (SnapData max, SnapData min, float value)
    {
        var result = ScriptableObject.CreateInstance<SnapData> ();
        if (max.NeedRebuild () == true)
        {
            max.RebuildMap ();
        }
        // Walks min's entries, so the result keeps min's order and drops any hashcode that max
        // lacks; the result's map stays empty until its first lookup rebuilds it.
        foreach (var a in min.SnapList)
        {
            int index;
            if (max.SnapMap.TryGetValue (a.hashcode, out index))
            {
                result.SnapList.Add (SnapObject.Lerp (a, max.SnapList[index], value));
            }
        }
        return result;
    }
    public SnapData ()
    {
        Name = "";
        SnapMap = new Dictionary<string, int> ();
        SnapList = new List<SnapObject> ();
    }
    /// <summary>
    /// Runs only while the map is empty; if two entries share a hashcode, the later index wins.
    /// </summary>
    private void RebuildMap ()
    {
        if (this.SnapMap == null || this.SnapMap.Count == 0)
        {
            for (int j = 0 ; j < this.SnapList.Count ; j++)
            {
                var s = this.SnapList[j];
                if (this.SnapMap.ContainsKey (s.hashcode))
                {
                    this.SnapMap[s.hashcode] = j;
                }
                else
                {
                    this.SnapMap.Add (s.hashcode, j);
                }
            }
        }
    }
    private bool NeedRebuild ()
    {
        return this.SnapMap == null || this.SnapMap.Count == 0;
    }
    public void GetSnapData (GameObject gobj)
    {
        var hashcode = SnapObject.GetHash (gobj);
        if (NeedRebuild () == true)
        {
            RebuildMap ();
        }
        // A GameObject with no recorded entry is left untouched.
        if (this.SnapMap.ContainsKey (hashcode))
        {
            var index = this.SnapMap[hashcode];
            SnapList[index].GetData (gobj);
        }
    }

    public void SetSnapData (GameObject gobj)
    {
        var hashcode = SnapObject.GetHash (gobj);
        if (NeedRebuild () == true)
        {
            RebuildMap ();
        }
        if (this.SnapMap.ContainsKey (hashcode))
        {
            var index = this.SnapMap[hashcode];
            SnapList[index].SetData (gobj);
        }
        else
        {
            var snapObject = new SnapObject ();
            snapObject.SetData (gobj);
            SnapList.Add (snapObject);
            SnapMap.Add (hashcode, (SnapList.Count - 1));
        }
    }
}
