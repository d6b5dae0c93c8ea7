/*
 * Keeps a static pool of cosmetic items for a dress-up round, hands them out one at a time in
 * shuffled order, and tracks the names the player has chosen. Reset builds the catalogue and a
 * shuffled working list. ChoseItem records a name and drops its slot type from the working list,
 * while Trash puts that slot's items back. SpawnRandom clones the "item" resource at the begin
 * marker, textured for the next item, at a shared depth that choices lower and restoring trashes
 * raise. All fields are static, so every instance shares them and each new instance resets them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class Items
{
    /// <summary>
    /// Full catalogue, rebuilt only by Reset and used to look up types and restore items.
    /// </summary>
    static List<Item> availableitems;
    static List<Item> items;
    /// <summary>
    /// Cursor into items, wrapped to 0 by RandomItem once it reaches the end.
    /// </summary>
    static int roundindex;
    static List<string> chosenitems;
    static string _background;
    static Item currentItem;

    /// <summary>
    /// Z position given to both spawn markers; starts at -5, so two choices put it at -7.
    /// </summary>
    static int depth;

	static float tweentime = 4.0f;

	public Items ()
	{
		Reset();
	}

    public static List<string> ChosenItems
    {
        get
        {
            return chosenitems;
        }
    }

    public static string Background
    {
        get
        {
            return _background;
        }
        set
        {
            _background = value;
        }
    }

    /// <summary>
    /// Walks the list in order; after removals shrink it, an index past the end restarts at 0, e.g.
    /// with 3 items calls return 0,1,2,0.
    /// </summary>
    public Item RandomItem()
    {
        if (roundindex >= items.Count)
        {
            roundindex = 0;
        }
        return items[roundindex++];
    }

    public void Reset()
    {
        depth = -5;
        chosenitems = new List<string>();
        availableitems = new List<Item>()
        {
            new Item{Name="mohican",Type=Item.ItemType.Head},
            new Item{Name="hat_stet",Type=Item.ItemType.Head},
            new Item{Name="hat_lep",Type=Item.ItemType.Head},
            new Item{Name="pirate1",Type=Item.ItemType.Head},
            new Item{Name="pirate2",Type=Item.ItemType.Head},
            new Item{Name="groucho",Type=Item.ItemType.Eyes},
            new Item{Name="face_rsun",Type=Item.ItemType.Eyes},
            new Item{Name="patch",Type=Item.ItemType.Eyes},
            new Item{Name="curly",Type=Item.ItemType.Moustache},
            new Item{Name="curlywurly",Type=Item.ItemType.Moustache},
            new Item{Name="hitler",Type=Item.ItemType.Moustache},
            new Item{Name="droopy",Type=Item.ItemType.Moustache},
            new Item{Name="bigglasses",Type=Item.ItemType.Eyes}
        };
        items = new List<Item>(availableitems);
        Shuffle();
    }

    Item.ItemType TypeByName(string name)
    {
        Debug.Log("Find:"+name);
        return availableitems.Find(x => x.Name==name).Type;
    }

    public void Remove(Item.ItemType itemtype)
    {
        items.RemoveAll(x => x.Type==itemtype);
    }

    public void Trash(string name)
    {
        bool trashed = false;
        chosenitems.RemoveAll(x => x==name);
        //make the removed item available again, but only for the same (e.g. head) slot
        Item.ItemType itemtype = TypeByName(name);
        var avitemsbyslot=availableitems.Where(avitems => avitems.Type==itemtype);
        // Only items not already in the list are re-added, so restoring never duplicates; they go
        // to the end unshuffled.
        foreach(var avitem in avitemsbyslot)
        {
            if(!items.Exists(x => x.Name==avitem.Name))
            {
                items.Add(avitem);
                trashed=true;
            }
        }
        // Depth rises only when at least one item came back.
        if(trashed)
        {
            depth++;
        }
    }

    public bool ChoseItem(string name)
    {
        // A repeated name is rejected without touching the list or depth.
        if(chosenitems.Exists(x => x==name))
        {
            return false;
        }
        chosenitems.Add(name);

        //remove all items of this type (e.g. hats)
        Item.ItemType itemtype=TypeByName(name);
        items.RemoveAll(x => x.Type==itemtype);

        depth--;

        return true;
    }

    public void SpawnRandom()
    {
        Transform start=GameObject.Find("itembegin").transform;
        Transform end =GameObject.Find("itemend").transform;

        start.position= new Vector3(start.position.x,start.position.y,depth);
        end.position= new Vector3(end.position.x,end.position.y,depth);

        GameObject item = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("item"));
        currentItem=RandomItem();
        item.name=currentItem.Name;
        item.GetComponent<MeshRenderer>().material = (Material)Resources.Load("Materials/items/"+currentItem.Name);
        item.transform.position=start.position;
    }

    public int Count()
    {
        return items.Count;
    }

    /// <summary>
    /// Fisher-Yates: each pass swaps the last unsorted slot with a random slot at or before it.
    /// </summary>
    public void Shuffle()
    {
        System.Random rnd = new System.Random();
        int n = items.Count;
        while (n > 1)
        {
            n--;
            int k = rnd.Next(n + 1);
            Item value = items[k];
            items[k] = items[n];
            items[n] = value;
        }
    }
}
