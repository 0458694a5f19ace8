/*
 * Runs the example program once for each job, captures everything it writes to the console, and
 * checks that the text contains the expected fragments. Program.Main gets the job name as its only
 * argument and must return 0. Its console output is the only thing inspected, so a job passes on
 * what it prints, not on any object state. Console.SetOut swaps a writer for the whole process, so
 * two tests running at once would mix their output. That is why the assembly turns test
 * parallelization off.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of shared/jobs.md, run as the example runs it, shows what the table says.</summary>
public class JobTests
{
    /// <summary>
    /// Each row is a job name followed by fragments that must appear in its output, and params
    /// string[] gathers every inline value after the first. A fragment may stop partway through a
    /// value, as "lap timer: 00:02." and "[steer 67.2" do, which pins only the leading digits. The
    /// "\n  " in the last driving fragment joins three CarChange lines, each after a line break and
    /// two spaces, into one check. For "resolution", Main must return 0 and print "camera aspect:
    /// 1.7778", which is 800/450 rounded to four places.
    /// </summary>
    [Theory]
    [InlineData("first-play", "first launch: FirstPlayUI shown", "only the controls chosen, a new start: FirstPlayUI shown", "both chosen, a new start: FirstPlayUI hidden, MainUI shown", "ButtonPrefer Direksiyon, TransmissionType Auto")]
    [InlineData("resolution", "screen: 800x450, full screen True", "Resolution_X 800, Resolution_Y 450", "camera aspect: 1.7778")]
    [InlineData("loading", "timeScale after a pause: 1", "frame 2: LoadingScene shown, bar: 0.50 %45", "frame 4: LoadingScene shown, bar: 1.00 %90", "scene loaded: City", "LoadingScene: hidden")]
    [InlineData("language", "tr: \"Ana Menu\", \"Oyun  Duraklatıldı\", \"Devam\"", "en: \"Main Menu\", \"Game Paused\", \"Resume\"", "not saved: \"(as in the scene)\"")]
    [InlineData("showroom", "car 0: Buy hidden, Play shown, Right shown, Left hidden, camera x 5.0", "car 1: Buy shown, Play hidden, Right shown, Left shown, camera x 16.0", "car 2: Buy hidden, Play hidden, Right shown, Left shown, camera x 27.0", "car 3: Buy hidden, Play hidden, Right hidden, Left shown, camera x 38.0", "past the last: Buy hidden, Play hidden, Right hidden, Left shown, camera x 38.0", "back one: car 2")]
    [InlineData("buy-car", "bought: money 100, $-500 in RGBA(0.545, 0.000, 0.000, 1.000)", "secondcar owned True", "save file: True, holds money 100 and secondcar True", "next frame: Buy hidden, Play shown", "car 1 with $400: Buy hidden, Play hidden")]
    [InlineData("take-car", "took car 1: currentcar saved 1", "city: cars hidden shown hidden hidden, isBusy 0, screen 800x450 full True, aspect 1.7778, CurrentCar 2Car", "city: cars shown hidden hidden hidden, isBusy 0, screen 800x450 full True, aspect 1.7778, CurrentCar 1Car")]
    [InlineData("progress", "HUD: $0, level 1, bar 0.0 0/100", "change $-50 in RGBA(0.545, 0.000, 0.000, 1.000), animation none", "HUD $200, level 1, bar 0.0 0/100, change $250 in RGBA(0.522, 0.733, 0.396, 1.000), animation OnMoneyChange", "level 1, xp 250, HUD $200, level 2, bar 83.3 250/300", "before 10 s: False", "after 10 s of frames: True, money 200")]
    [InlineData("save", "loads player.aster: level 2, xp 40, money 900, current car 1, owned firstcar secondcar")]
    [InlineData("migration", "after the first start: level 3, xp 0, money 350, current car 0, owned firstcar thirdcar, Money key left False", "after a second start: level 3, xp 0, money 350, current car 0, owned firstcar thirdcar")]
    [InlineData("driving", "throttle in neutral: [steer 0.0 motor 0 brake 0] [steer 0.0 motor 0 brake 0] [steer 0.0 motor 0 brake 0] [steer 0.0 motor 0 brake 0]", "[steer 0.0 motor 3354 brake 0] [steer 0.0 motor 3354 brake 0], TotalTorque/2 3354, EngineRpm 4500, pitch 4.5", "brake 3000] [steer 0.0 motor 0 brake 3000], brake light True", "BrakeUp: [steer 0.0 motor 0 brake 0] [steer 0.0 motor 0 brake 0] [steer 0.0 motor 0 brake 0] [steer 0.0 motor 0 brake 0], brake light False", "SagDown held 1 s: [steer 67.2", "SolDown held 2 s: [steer -69.9", "speed 50", "at (-1.00, 0.20, 1.60), collider at (-1.00, 0.20, 1.60)", "CarChange: hidden shown hidden\n  CarChange: hidden hidden shown\n  CarChange: shown hidden hidden")]
    [InlineData("wheel", "wheel UI shown, buttons hidden", "front steer 18.0 of SteerAngle 40 (maximumSteeringAngle 200), \"wheel\" key True", "(0.00, 100.00, 0.00) around the wheel: front steer 40.0", "released 2 s: front steer 0.0, \"wheel\" key False")]
    [InlineData("gears", "label: 1 2 3 4 5 5 4 3 2 1 0 -1 -1", "auto: gear 1, D shown", "gear each frame: 1 (36000 rpm), 1 (36000 rpm), 2 (25500 rpm), 3 (18500 rpm), 4 (12900 rpm), 5 (8000 rpm)", "5 (1000 rpm), 5 (1000 rpm), 4 (1000 rpm), 3 (1000 rpm), 2 (1000 rpm), 1 (1000 rpm)", "AutoDpress: gear -1, D hidden, R shown", "AutoRpress: gear 1, D shown, R hidden", "Gear label R, reverse light True", "Gear label D, reverse light False")]
    [InlineData("lights", "on off off on on off off on; clicked again: off", "\"Far Açık\", lights on True True", "\"Far Uzun Açık\", lights on True True, intensity 2", "\"Far Kapalı\", lights on False False", "held True: brake material lit True", "held False: brake material lit False")]
    [InlineData("camera", "yaw 90: camera at (40.00, 5.00, 20.00), euler (26.56, 90.00, 0.00)", "to the right: camera at (40.07, 5.00, 18.82), euler (26.56, 81.75", "\"gaz\" held: camera at (40.00, 5.00, 20.00)")]
    [InlineData("bus", "entering BusStarting1: menu shown", "StartBusJob(1): car hidden, bus shown at (100.00, 20.00, -300.00), first stop shown, isBusy 1", "BusStop1 entered at speed 8: animation OnMarkerEnter", "BusStop1 after 2.9 s: stop shown, next hidden", "BusStop1 after 3 s: stop hidden, next shown", "level 1 done: XP +105, money +200, bus hidden, car shown at (211.09, 22.50, -302.18), route hidden, markers shown shown shown shown, isBusy 0", "entering BusStarting2: menu shown", "level 2 done: XP +130, money +300")]
    [InlineData("garbage", "StartRubJob: count \"0\", pickups shown, finish shown, start markers hidden hidden hidden hidden hidden, car hidden, truck shown at (-40.00, 10.00, 60.00), isBusy 1", "RubMarker1 after 2.9 s: count \"0\"", "RubMarker1 after 3 s: count \"1\"", "RubMarker2 after 3 s: count \"2\"", "finish: money +40, XP +10, truck hidden, car shown, counter hidden, start markers shown shown shown shown shown, isBusy 0", "DenyRubJob: menu hidden, marker hidden")]
    [InlineData("race", "\"You need Car 1 to enter this race!\", RaceUI hidden", "CurrentCar 1Car, RaceUI shown, isBusy 1", "race objects shown, opponent shown, car at (300.00, 5.00, 120.00), gear 1, countdown 3, 2, 1, Start, hidden", "lap timer: 00:02.", "RaceCheckpoint1 crossed: count 1, lap 0, next shown (RaceCheckpoint2)", "RaceCheckpoint2 crossed: count 2, lap 1, next shown (RaceFinish)", "WinUI shown, LoseUI hidden, XP +101, money +250, time \"00:9\", timer 0:0 0 ms, count 0, isBusy 0", "car 1 taken, entering race 2: CurrentCar 2Car, RaceUI shown", "XP +130, money +350", "XP +150, money +350", "WinUI hidden, LoseUI shown")]
    [InlineData("respawn", "cubes found: 3, cube 1 hidden", "car at (200.00, 0.00, 0.00), velocity (0.00, 0.00, 0.00), euler (0.00, 30.00, 0.00), button hidden, counter 29", "counter shown 28, button hidden", "counter hidden 0, button shown", "car at (100.00, 0.00, 0.00), button shown")]
    [InlineData("day-night", "25 markers: 25 standard lights, 0 advanced", "25 markers: 8 standard lights, 17 advanced", "clock 06:30", "clock 09:01, sun at (0.00, 1633.04, -1598.26), lamp intensity 0, fog True", "clock 18:01, sun at (0.00, -20.61, 2284.93), lamp intensity 15, fog False", "clock 19:01, sun at (0.00, -611.29, 2201.74), lamp intensity 15, fog False, sky moon sky, sun light Moon", "clock 05:29, sun at (0.00, -297.59, -2265.57), lamp intensity 15, fog False, sky sun sky, sun light Sun")]
    [InlineData("map", "radarClick: timeScale 0, big map shown, radar button hidden", "resume: timeScale 1, big map hidden, radar button shown")]
    [InlineData("fps", "15 more frames of 1/60 s: 0", "1 more frames of 1/60 s: 59.99")]
    [InlineData("ferris-wheel", "wheel euler (0.00, 0.00, 10.00), chair 0 at (0.00, -0.32, -1.62), the chairs' x angles 350 350 350 350 350 350 350 350 350 350 350 350")]
    [InlineData("path", "lines: (10.00, 0.00, 10.00)->(0.00, 0.00, 0.00) (0.00, 0.00, 0.00)->(10.00, 0.00, 0.00) (10.00, 0.00, 0.00)->(10.00, 0.00, 10.00)", "spheres: (0.00, 0.00, 0.00) r 0.3 (10.00, 0.00, 0.00) r 0.3 (10.00, 0.00, 10.00) r 0.3")]
    [InlineData("mover", "Vertical 1 for 1 s: at (0.00, 0.00, 20.00)", "Horizontal 1 for 1 s: yaw 30.0")]
    public void JobShows(string job, params string[] shown)
    {
        // A new StringWriter for each run keeps one row's text out of another row's checks, and
        // the old writer is saved first so it can be put back.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            // The exit code is checked inside the try, so a non-zero code or an exception from the
            // job still reaches the finally and restores the console before the test fails.
            Assert.Equal(0, Program.Main(new[] { job }));
        }
        finally
        {
            // Without this, later tests and the runner's own console writes would keep going into
            // this run's StringWriter.
            Console.SetOut(console);
        }
        // Each fragment is searched for anywhere in the whole output, so their order is not
        // checked. A fragment listed twice is satisfied by a single occurrence.
        foreach (string line in shown)
        {
            // The first missing fragment ends the test, so any fragments after it go unchecked for
            // that run.
            Assert.Contains(line, output.ToString());
        }
    }
}
