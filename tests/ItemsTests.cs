/*
 * Exercises Items through its public calls and its static ChosenItems list. Each test builds a new
 * Items and deals a full round with Deal, which calls RandomItem Count() times. Tests check the
 * dealt names and slot types after choosing, trashing or removing slots. The spawn tests first lay
 * begin and end markers in the scene, then check what SpawnRandom placed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Items keeps its state in static fields, so all its tests stay in this one class and never run at once.
public class ItemsTests
{
    /// <summary>
    /// The thirteen expected names in round order; the first five are the heads that the trash test
    /// expects back in sequence.
    /// </summary>
    static readonly string[] Listed = { "mohican", "hat_stet", "hat_lep", "pirate1", "pirate2", "groucho",
        "face_rsun", "patch", "curly", "curlywurly", "hitler", "droopy", "bigglasses" };

    /// <summary>
    /// Dealing Count() items from the current cursor yields exactly one round's worth.
    /// </summary>
    static List<Item> Deal(Items items)
    {
        return Enumerable.Range(0, items.Count()).Select(_ => items.RandomItem()).ToList();
    }

    static string Cycle(IEnumerable<string> names)
    {
        // Doubling the list lets a substring check match any rotation: "a b c a b c" contains "b c
        // a".
        return string.Join(" ", names.Concat(names));
    }

    [Fact]
    public void NewRoundHoldsEveryItemShuffledWithNoneChosen()
    {
        var items = new Items();
        Assert.Equal(13, items.Count());
        Assert.Empty(Items.ChosenItems);
        var names = Deal(items).Select(x => x.Name).ToList();
        Assert.Equal(Listed.OrderBy(x => x), names.OrderBy(x => x));
        // Dealing may start anywhere, so not even a rotation of the listed order.
        Assert.DoesNotContain(string.Join(" ", names), Cycle(Listed));
    }

    [Fact]
    public void DealingHandsOutEachItemOnceThenStartsOverAndWrapsWhenTheRoundShrinks()
    {
        var items = new Items();
        items.ChoseItem("mohican");
        items.Trash("mohican");
        // The heads went back at the end, so after pirate2 the cursor stands there.
        while (items.RandomItem().Name != "pirate2") { }
        // The round is dealt twice from the same cursor; equal lists show the deal restarts in the
        // same order.
        var round = Deal(items);
        Assert.Equal(13, round.Distinct().Count());
        Assert.Equal(round, Deal(items));
        items.ChoseItem("patch");
        // Choosing patch drops the eyes, so the next deal must be the round's first non-eyes item.
        Assert.Same(round.First(x => x.Type != Item.ItemType.Eyes), items.RandomItem());
    }

    [Fact]
    public void ChoosingTakesTheSlotOutOfTheRoundOnce()
    {
        var items = new Items();
        Assert.True(items.ChoseItem("mohican"));
        Assert.False(items.ChoseItem("mohican"));
        Assert.Equal(new[] { "mohican" }, Items.ChosenItems);
        // 13 - 8 = 5 head items leave the round when one head is chosen.
        Assert.Equal(8, items.Count());
        Assert.DoesNotContain(Deal(items), x => x.Type == Item.ItemType.Head);
    }

    [Fact]
    public void TrashingPutsTheSlotBackAtTheEndOfTheRound()
    {
        var items = new Items();
        items.ChoseItem("mohican");
        items.Trash("mohican");
        Assert.Empty(Items.ChosenItems);
        Assert.Equal(13, items.Count());
        Assert.Contains("mohican hat_stet hat_lep pirate1 pirate2", Cycle(Deal(items).Select(x => x.Name)));
    }

    [Fact]
    public void RemovingASlotTakesItOutOfTheRound()
    {
        var items = new Items();
        items.Remove(Item.ItemType.Eyes);
        // 13 - 9 = 4 eyes items, leaving 4 moustaches.
        Assert.Equal(9, items.Count());
        Assert.DoesNotContain(Deal(items), x => x.Type == Item.ItemType.Eyes);
    }

    [Fact]
    public void RoundWithEverySlotChosenIsEmptyAndDealingThrows()
    {
        var items = new Items();
        items.ChoseItem("mohican");
        items.ChoseItem("patch");
        items.ChoseItem("curly");
        Assert.Equal(0, items.Count());
        // With all three slots chosen the round is empty.
        Assert.Throws<System.ArgumentOutOfRangeException>(() => items.RandomItem());
    }

    static GameObject LayMarkers()
    {
        // The scene list is static and Find returns the newest match, so these markers shadow ones
        // left by earlier tests.
        new GameObject("itemend");
        return new GameObject("itembegin");
    }

    [Fact]
    public void SpawnPutsTheDealtItemAtTheBeginMarkerAtTheDepth()
    {
        LayMarkers().transform.position = new Vector3(2, 3, 0);
        var items = new Items();
        items.ChoseItem("mohican");
        items.ChoseItem("patch");
        items.Trash("mohican");
        var first = Deal(items)[0];
        items.SpawnRandom();
        var spawned = GameObject.Find(first.Name);
        // The material shares the item's name.
        Assert.Equal(first.Name, spawned.GetComponent<MeshRenderer>().material.name);
        // x and y come from the begin marker; z is expected at -6.
        Assert.Equal(new Vector3(2, 3, -6), spawned.transform.position);
    }

    [Fact]
    public void TrashThatFreesNothingLeavesTheDepth()
    {
        var begin = LayMarkers();
        var items = new Items();
        items.ChoseItem("mohican");
        items.Trash("patch");
        items.SpawnRandom();
        // The same -6 as above, so trashing an unchosen slot changes nothing.
        Assert.Equal(-6, begin.transform.position.z);
    }
}
