/*
 * Groups the stage cards that belong to one title, keyed by the title's 1-based index.
 */
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using Seed;

public class counterpartTitle
{
    public int index;
    public List<CounterpartCustomItem> customs = new List<CounterpartCustomItem>();
    public counterpartTitle(int titleIndex)
    {
        index = titleIndex;
    }
}
