/*
 * Checks single rules of the example's scripts by building small scenes through Program's helpers.
 * Each test drives its scene with actions and with steps of frames or seconds, then asserts on the
 * values the scripts leave. Results are read only after Program.Frames or Program.Seconds has run,
 * because the expected values show the scripts act on their own frames, for example one level or
 * one gear at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on, in scenes the example builds.</summary>
public class RuleTests
{
    /// <summary>
    /// xUnit builds a new RuleTests for every test, so this fresh start runs before each one.
    /// </summary>
    public RuleTests()
    {
        Program.FreshStart("rule-tests");
    }

    [Fact]
    public void LoadPlayerWithoutASaveFileGivesNullAndKeepsTheValues()
    {
        // The test relies on the fresh start leaving no file at Program.SavePath. LoadPlayer then
        // returns null, and PlayerInfo.LoadPlayer must leave the 70 set just before it instead of
        // zeroing it.
        PlayerInfo player = Program.Player();
        player.money = 70;
        Assert.Null(SaveSystem.LoadPlayer());
        player.LoadPlayer();
        Assert.Equal(70, player.money);
    }

    [Fact]
    public void LoadPlayerRefusesASaveFileHoldingAnotherType()
    {
        // Version is serializable, so BinaryFormatter writes a valid stream of the wrong type, and
        // LoadPlayer is expected to let a SerializationException out rather than return null.
        using (FileStream stream = File.Create(Program.SavePath))
        {
            new BinaryFormatter().Serialize(stream, new Version(1, 2));
        }
        Assert.Throws<SerializationException>(() => SaveSystem.LoadPlayer());
    }

    [Fact]
    public void LevelUpTakesOneLevelAFrameAndCarriesTheSurplusOverUpToTheTopLevel()
    {
        // Each step adds xp, runs one frame and records (level, xp). From (0, 99), adding 901
        // gives 1000. The pairs (1, 900), (2, 600) and (3, 100) mean levels 0, 1 and 2 cost 100,
        // 300 and 500, and only one level is taken per frame. At level 3 the 100 left is too
        // little, so that pair repeats.
        PlayerInfo player = Program.Player();
        List<(int, int)> seen = new List<(int, int)>();
        foreach (int xp in new[] { 99, 901, 0, 0, 0 })
        {
            player.ADD_XP(xp);
            Program.Frames(1);
            seen.Add((player.level, player.xp));
        }
        Assert.Equal(new[] { (0, 99), (1, 900), (2, 600), (3, 100), (3, 100) }, seen);
        // From level 13, adding 9900 xp and running three frames must end at level 14 with 5000
        // kept, so no level is taken past 14. The level label reads one more than the level field.
        player.level = 13;
        player.ADD_XP(9900);
        Program.Frames(3);
        Assert.Equal((14, 5000, "15"), (player.level, player.xp, Program.TmpOf(player.levelText)));
    }

    [Fact]
    public void MoneyChangeShowsLossesInDarkRedAndGainsInGreenWithTheAnimation()
    {
        // Even a change of 0 shows the change text, but it sets no animation trigger.
        PlayerInfo player = Program.Player();
        player.CHANGE_MONEY(0);
        Assert.True(player.MoneyChangeText.activeSelf);
        Assert.Equal((0, null), (player.money, player.MoneyAnimation.lastTrigger));
        // A loss colors the text Color32(139, 0, 0) and triggers nothing. Money really drops to
        // -30 here, since the later +45 has to land on 15.
        player.CHANGE_MONEY(-30);
        Assert.Equal((Color)new Color32(139, 0, 0, 255), player.MoneyChangeTextx.color);
        Assert.Null(player.MoneyAnimation.lastTrigger);
        // Only a gain sets OnMoneyChange, with the green Color32(133, 187, 101). Cast to Color,
        // each component is divided by 255, giving the 0.545 and 0.522 seen in the job rows.
        player.CHANGE_MONEY(45);
        Assert.Equal((Color)new Color32(133, 187, 101, 255), player.MoneyChangeTextx.color);
        Assert.Equal((15, "OnMoneyChange"), (player.money, player.MoneyAnimation.lastTrigger));
    }

    [Fact]
    public void ShowroomLocksTheNextCarByTheMoneyLeftAfterABuy()
    {
        // Level 4 with 1000 money. Right_Click moves to car 1, and the frame lets the buttons
        // update before BuyCar. With 500 left after the buy, the next car's Buy button must be
        // hidden once a frame has run.
        Galeri galeri = Program.Showroom(4, 1000);
        galeri.Right_Click();
        Program.Frames(1);
        galeri.BuyCar();
        galeri.Right_Click();
        Program.Frames(1);
        Assert.Equal((500, "hidden"), (galeri._PlayerInfo.money, Program.Shown(galeri.BuyButton)));
    }

    [Theory]
    [InlineData(2, 600, false, "hidden hidden")]
    [InlineData(0, 0, true, "hidden shown")]
    public void ShowroomLocksCarOneByLevelUnlessItIsOwned(int level, int money, bool owned, string buyAndPlay)
    {
        // Row one, level 2 with 600 money and car 1 not owned, hides both buttons. Row two, level
        // 0 with no money but car 1 owned, shows Play, so ownership alone makes car 1 playable.
        Galeri galeri = Program.Showroom(level, money);
        galeri._PlayerInfo.changeCarStatus("secondcar", owned);
        galeri.Right_Click();
        Program.Frames(1);
        Assert.Equal(buyAndPlay, Program.Shown(galeri.BuyButton) + " " + Program.Shown(galeri.PlayButton));
    }

    [Fact]
    public void SteerAngleFallsWithSpeedAndHoldsBetween70And80()
    {
        // Each value is set as velocity.x times 5 in reverse, that is value divided by 5, and
        // SteerAngle is read after one frame.
        arabakontrol car = Program.Drive("Button", "Manual");
        List<float> seen = new List<float>();
        foreach (int speed in new[] { 40, 60, 75, 70, 85, 75, 41 })
        {
            car.araba.velocity = new Vector3(speed / 5f, 0, 0);
            Program.Frames(1);
            seen.Add(car.SteerAngle);
        }
        // For 41, 60 and 70 the angle is 80 minus the value: 39, 20 and 10. Both 40 and 85 give
        // their own fixed angles, 40 and 10. A value of 75 keeps the previous frame's angle, which
        // is 20 after 60 and 10 after 85.
        Assert.Equal(new float[] { 40, 20, 20, 10, 10, 10, 39 }, seen);
    }

    [Fact]
    public void AutomaticShiftsUpOver6200AndDownUnder3000AndNeverOutOfReverse()
    {
        // The transmission type is stored before GearButtons builds the scene that reads it.
        PlayerPrefs.SetString("TransmissionType", "Auto");
        ArabaButonlar buttons = Program.GearButtons();
        List<int> gears = new List<int>();
        foreach (float rpm in new[] { 6200f, 6201, 6201, 6201, 6201, 6201, 3000, 2999, 2999, 2999, 2999, 2999 })
        {
            PlayerPrefs.SetFloat("EngineRpm", rpm);
            Program.Frames(1);
            gears.Add(buttons.gear);
        }
        // At 6200 nothing shifts. Each frame at 6201 goes up one gear until gear 5, and 3000
        // holds. Each frame at 2999 goes down one gear until gear 1, which never drops to neutral.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 5, 5, 4, 3, 2, 1, 1 }, gears);
        // After AutoDpress selects reverse (-1), two frames at 7000 rpm must not shift it upward.
        buttons.AutoDpress();
        PlayerPrefs.SetFloat("EngineRpm", 7000);
        Program.Frames(2);
        Assert.Equal(-1, buttons.gear);
    }

    [Fact]
    public void BusStopAnimatesUpToSpeed20AndCountsThreeSecondsInsideOverSeveralStays()
    {
        // The route is started before the bus enters, so the first stop is the one in play.
        BusDriverMarkers stop = Program.BusRoute()[0];
        stop._BusDriverJob._startingMarker1.StartBusJob(1);
        Collider bus = stop.otobus.GetComponent<Collider>();
        // A speed of 20.1 is too fast and sets no trigger, while exactly 20 does, so the limit
        // includes 20.
        stop.otobus.velocity = new Vector3(0, 20.1f, 0);
        Program.Enter(stop.gameObject, bus);
        Assert.Null(stop.animator.lastTrigger);
        stop.otobus.velocity = new Vector3(0, 20, 0);
        Program.Enter(stop.gameObject, bus);
        Assert.Equal("OnMarkerEnter", stop.animator.lastTrigger);
        // The bus stays 2 s inside, then 5 s pass with no Stay events, then 0.9 s more: 2.9 s in
        // all still leaves the stop shown. Time outside neither counts nor resets the total.
        // Another 0.2 s reaches 3.1 s and hands over to nextOne.
        Program.Stay(stop.gameObject, bus, 2);
        Program.Seconds(5);
        Program.Stay(stop.gameObject, bus, 0.9f);
        Assert.True(stop.gameObject.activeSelf);
        Program.Stay(stop.gameObject, bus, 0.2f);
        Assert.Equal((false, true), (stop.gameObject.activeSelf, stop.nextOne.activeSelf));
    }

    [Fact]
    public void GarbageFinishPaysForTheStoredCount()
    {
        RubJobStartingMarker start = Program.Garbage(0);
        start.StartRubJob();
        // The pay follows the stored RubCount, not the pickups touched, and none were touched
        // here. A count of 3 gives 60 money and 15 xp, which is 20 and 5 each, as a count of 2
        // gives +40 and +10 in the garbage job.
        PlayerPrefs.SetInt("RubCount", 3);
        Program.Enter(start.RubEndingMarker, start.Rub.GetComponent<Collider>());
        PlayerInfo player = start.RubEndingMarker.GetComponent<RubFinish>()._PlayerInfo;
        Assert.Equal((60, 15), (player.money, player.xp));
    }

    [Fact]
    public void LapCountsOnlyOnWholeLaps()
    {
        // With 4 checkpoints per lap, lap rises only on the 4th and 8th calls. It is read after a
        // frame each time.
        CheckpointMain main = Program.Add<CheckpointMain>("Checkpoint1");
        main.checkpointammount = 4;
        List<float> laps = new List<float>();
        for (int i = 1; i <= 9; i++)
        {
            main.checkPointArttır();
            Program.Frames(1);
            laps.Add(main.lap);
        }
        Assert.Equal(new float[] { 0, 0, 0, 1, 1, 1, 1, 2, 2 }, laps);
    }

    [Fact]
    public void CountdownStepsFinishBeforeALapGoesOnAndTheNextRaceCountsDownAgain()
    {
        RaceFinish finish = Program.Race(0, 1);
        RaceStart start = finish.RaceStartScript.GetComponent<RaceStart>();
        finish.checkpointscript.GetComponent<CheckpointMain>().checkpointammount = 3;
        start.RaceAccept();
        List<string> labels = new List<string>();
        // The steps total 0.4, 1, 2, 3 and 4 s after RaceAccept. The label still reads 3 at 0.4 s,
        // changes at each whole second, and is hidden once Start has had its second.
        foreach (float seconds in new[] { 0.4f, 0.6f, 1, 1, 1 })
        {
            Program.Seconds(seconds);
            labels.Add(start.Sayac.activeSelf ? Program.TextOf(start.Sayac) : "hidden");
        }
        Assert.Equal(new[] { "3", "2", "1", "Start", "hidden" }, labels);
        Collider car = finish.RaceCar.GetComponent<Collider>();
        // The loop follows the chain from FirstMarker until a NextMarker carries no Checkpoint,
        // entering each marker with one second between.
        for (Checkpoint checkpoint = start.FirstMarker.GetComponent<Checkpoint>(); checkpoint != null; checkpoint = checkpoint.NextMarker.GetComponent<Checkpoint>())
        {
            Program.Enter(checkpoint.gameObject, car);
            Program.Seconds(1);
        }
        // With checkpointammount 3, the car reaching the finish after the chain must leave WinUI
        // hidden, money at 0, the counter at 2 and the finish still active.
        Program.Enter(finish.gameObject, car);
        Assert.Equal((false, 0, 2, true), (finish.WinUI.activeSelf, finish._PlayerInfo.money, finish.checkpointscript.GetComponent<CheckpointMain>().checkpoint(), finish.gameObject.activeSelf));
        // The racer then reaches the finish, and entering the start again must run the whole
        // countdown once more.
        Program.Enter(finish.gameObject, finish.racer.GetComponent<Collider>());
        Program.Enter(start.gameObject, car);
        Assert.Equal("3, 2, 1, Start, hidden", Program.Countdown(start));
        finish._LapTimer.ResetSettings(); // its counters are static: zero for the race job
    }
}
