/*
 * Holds a list of bands, each a value with a half-open range [minRange, maxRange), and finds or
 * adds bands by a number. GetInstance loads the shared asset from Resources once and falls back to
 * an empty in-memory object when none is found. GetConfig maps a number to the value of the band
 * that contains it. GetSibling finds the nearest bands below and above a number. InsertAdpData
 * adds a band and narrows its close neighbours' ranges so they meet instead of overlapping.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "AdpConfig", menuName = "Create AdpConfig", order = 2)]
public class AdpConfig : ScriptableObject
{
    private static AdpConfig _instance;

    public List<AdpData> list;

    /// <summary>
    /// The cached object is reused on later calls; an instance made by the fallback is cached too,
    /// so an asset added afterwards is not picked up while it lives.
    /// </summary>
    public static AdpConfig GetInstance()
    {
        if (_instance == null)
        {
            _instance = Resources.Load<AdpConfig>("Snapshot/AdpConfig");
        }

        if (_instance == null)
        {
            _instance = ScriptableObject.CreateInstance<AdpConfig>();
        }
        return _instance;
    }
    public float defaultValue = 0.5f;

    [System.Serializable]
    public class AdpData : IComparer<AdpData>
    {
        public float value;
        public float minRange;
        public float maxRange;
        /// <summary>
        /// Orders bands by value, lowest first; List.Sort uses it through an AdpData instance.
        /// </summary>
        public int Compare(AdpData aa, AdpData bb)
        {
            return aa.value.CompareTo(bb.value);
        }
    }

    public AdpConfig()
    {
        list = new List<AdpData>();
    }

    /// <summary>
    /// Scans every band and keeps the last one whose range holds value, then formats that band's
    /// value with no decimals; e.g. a band 46 with range 45.5 to 46.5 turns 46.2 into "46". Returns
    /// null when no range matches, including on an empty list.
    /// </summary>
    public string GetConfig(float value)
    {
        int mark = -1;
        Debug.Log(value);
        for (int i = 0; i < list.Count ; i++)
        {
            var item = list[i];
            if (value >= item.minRange && value < item.maxRange)
            {
                mark = i;
            }
        }
        if (mark == -1)
        {
            return null;
        }
        return list[mark].value.ToString("0");
    }
    /// <summary>
    /// Floors value, then returns a two-element list: the largest band value below it and the
    /// smallest above it, either null at the ends. With bands 40, 50 and 56, 46.7 floors to 46 and
    /// gives [40, 50]; a band equal to the floored value is in neither slot.
    /// </summary>
    public List<AdpData> GetSibling(float value)
    {
        value = Mathf.Floor(value);
        list.Sort(new AdpData());
        AdpData max = null;
        AdpData min = null;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].value < value)
            {
                min = list[i];
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].value > value)
            {
                max = list[i];
                break;
            }
        }
        return new List<AdpData>() { min, max };
    }
    /// <summary>
    /// Sorting first lets the first loop end on the nearest lower band and the second stop at the
    /// nearest higher one; the final sort keeps the new band in order. A duplicate value is added
    /// as a second band.
    /// </summary>
    public AdpData InsertAdpData(float value)
    {
        list.Sort(new AdpData());

        AdpData max = null;
        AdpData min = null;
        AdpData dataInstance = null;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].value < value)
            {
                min = list[i];
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].value > value)
            {
                max = list[i];
                break;
            }
        }
        dataInstance = new AdpData();
        dataInstance.value = value;
        // With defaultValue 0.5, inserting 46.4 first gets the range 45.9 to 46.9.
        dataInstance.minRange = value - defaultValue;
        dataInstance.maxRange = value + defaultValue;
        list.Add(dataInstance);

        // When a neighbour lies closer than defaultValue, the boundary is set halfway between the
        // two values, so the two ranges meet at that point.
        if (max != null)
        {
            float step = Mathf.Abs(max.value - value);
            if (step < defaultValue)
            {
                max.minRange = max.value - step / 2;
                dataInstance.maxRange = max.minRange;
            }
        }
        if (min != null)
        {
            // E.g. with an existing 46 and a new 46.4, step 0.4 is under 0.5, so 46's maxRange and
            // the new band's minRange both become 46.2.
            float step = Mathf.Abs(min.value - value);
            if (step < defaultValue)
            {
                min.maxRange = min.value + step / 2;
                dataInstance.minRange = min.maxRange;
            }
        }
        list.Sort(new AdpData());
        return dataInstance;
    }
}
