using System;
using System.Linq;
using UnityEngine;

// Plays the engine's part: lays the scene's markers, then drives each job of Items as the game's scripts would.
public class Program
{
    // Deals the round once and spawns: the deal has started over, so the first dealt item is spawned.
    static string DealAndSpawn(Items items)
    {
        string[] dealt = Enumerable.Range(0, items.Count()).Select(i => items.RandomItem().Name).ToArray();
        Console.WriteLine("dealt: " + string.Join(", ", dealt));
        items.SpawnRandom();
        GameObject item = GameObject.Find(dealt[0]);
        Vector3 p = item.transform.position;
        Console.WriteLine("spawned " + item.name + " with material " + item.GetComponent<MeshRenderer>().material.name
            + " at (" + p.x + ", " + p.y + ", " + p.z + ")");
        return item.name;
    }

    public static void Main()
    {
        new GameObject("itembegin");
        new GameObject("itemend");
        Items items = new Items();
        string name = DealAndSpawn(items);
        Console.WriteLine("chose " + name + ": " + items.ChoseItem(name) + "; chosen: " + string.Join(", ", Items.ChosenItems));
        Console.WriteLine("chose it again: " + items.ChoseItem(name) + "; count: " + items.Count());
        DealAndSpawn(items);
        items.Trash(name);
        Console.WriteLine("trashed " + name + "; count: " + items.Count());
        items.Remove(Item.ItemType.Eyes);
        Console.WriteLine("removed the eyes; count: " + items.Count());
        Items.Background = "sky";
        Console.WriteLine("background: " + Items.Background);
    }
}
