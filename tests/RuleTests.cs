/*
 * Checks the ring rules in levels one and two by opening them through JobTests.Open and acting
 * with Player taps and drags. Stack lists the ring names under a pole's third child in reverse
 * child order, and Slot reads movePos from the poles component on its second child. AssertLanded
 * requires a ring to have stopped moving, at its slot's x, and up to 0.11 above the slot's y.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// the rules that the level's jobs rest on: where a ring may go, drag and drop, the win check
public class RuleTests
{
    static Transform Rings(int pole) => Player.Pole(pole).transform.GetChild(2);
    static string Stack(int pole) => string.Join(" ", Rings(pole).Cast<Transform>().Reverse().Select(r => r.name));
    static Transform Slot(int pole, int i) => Player.Pole(pole).transform.GetChild(1).GetComponent<poles>().movePos[i];

    static void AssertLanded(Transform ring, Transform slot)
    {
        Assert.False(ring.GetComponent<MoveObject>().move);
        Assert.Equal(slot.position.x, ring.position.x);
        // The ring may sit anywhere from exactly on the slot up to 0.11 above it.
        Assert.InRange(ring.position.y - slot.position.y, 0, 0.11f);
    }

    [Fact]
    public void ATappedRingFliesHomeFromAFullPoleItsOwnPoleAndAPoleOfAnotherColour()
    {
        JobTests.Open(1);
        var ring = Player.Ring(2).transform;
        // The ring from pole 2 is tried on pole 1, then pole 2, then pole 3. Pole 1 is full, pole
        // 2 is its own and pole 3 has blue on top, so every stack stays as it was and the ring
        // returns to slot index 2 of pole 2.
        foreach (var target in new[] { 1, 2, 3 })
        {
            Player.Tap(ring.gameObject);
            Player.Tap(Player.Pole(target));
            Player.Wait(1);
            Assert.Equal("blue blue blue red", Stack(1));
            Assert.Equal("red red red", Stack(2));
            Assert.Equal("blue", Stack(3));
            AssertLanded(ring, Slot(2, 2));
        }
    }

    [Fact]
    public void ATappedRingGoesToTheNextSlotOfAnEmptyPoleOrOfOneWithItsColourOnTop()
    {
        JobTests.Open(2);
        // Blue goes to slot 0 of empty pole 4. Red then goes to slot index 3 of pole 2, on top of
        // a red.
        var blue = Player.Ring(2).transform;
        Player.Tap(blue.gameObject);
        Player.Tap(Player.Pole(4));
        Player.Wait(1);
        Assert.Equal("blue", Stack(4));
        AssertLanded(blue, Slot(4, 0));

        var red = Player.Ring(3).transform;
        Player.Tap(red.gameObject);
        Player.Tap(Player.Pole(2));
        Player.Wait(1);
        Assert.Equal("red blue red red", Stack(2));
        AssertLanded(red, Slot(2, 3));
    }

    [Fact]
    public void DragAndDropLandsOnlyOnAPoleThatTakesTheRing()
    {
        JobTests.Open(1);
        var blue = Player.Ring(3).transform;
        // Blue dropped on pole 2 is refused and returns to slot 0 of pole 3. Red from pole 1 lands
        // on pole 2 as its fourth red. A drop on nothing sends blue home again.
        Player.Drag(blue.gameObject, Player.Pole(2));
        Player.Wait(1);
        Assert.Equal("blue", Stack(3));
        AssertLanded(blue, Slot(3, 0));

        var red = Player.Ring(1).transform;
        Player.Drag(red.gameObject, Player.Pole(2));
        Player.Wait(1);
        Assert.Equal("blue blue blue", Stack(1));
        Assert.Equal("red red red red", Stack(2));
        AssertLanded(red, Slot(2, 3));

        Player.Drag(blue.gameObject, null);
        Player.Wait(1);
        Assert.Equal("blue", Stack(3));
        AssertLanded(blue, Slot(3, 0));
    }

    [Fact]
    public void WinCheckTakesFullPolesOfOneColourAndEmptyPolesAsSorted()
    {
        JobTests.Open(1);
        // Level one's pole 2 holds only three reds, so it does not count as sorted. In level two,
        // poles 1, 4 and 5 count while 2 and 3 do not, and gameWin stays false.
        Assert.False(Player.Pole(2).GetComponent<click>().allsame);
        JobTests.Open(2);
        Assert.Equal(new[] { true, false, false, true, true }, Enumerable.Range(1, 5).Select(p => Player.Pole(p).GetComponent<click>().allsame));
        Assert.False(GameManager.Instance.gameWin);
    }
}
