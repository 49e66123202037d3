/*
 * Drives scenes through a Player that takes typed commands (wait, press, tap, scan, type) and
 * checks the transcript the Engine writes to Out, where each line carries a timestamp in seconds.
 * Run puts a fresh StringWriter in Engine.Out before opening a scene, so each test starts from an
 * empty transcript. Then sends more commands and returns everything printed since that Run.
 * Engine.Out and the printed field are static and shared, so tests must run one at a time, which
 * the assembly attribute enforces. Count checks that an event happened an exact number of times.
 */
using System.IO;
using System.Linq;
using Klak.Timeline;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job run through the player, the way a user types it; the assertions read what it prints.</summary>
public class JobTests
{
    /// <summary>
    /// Replaced by each Run and read by Then; after a second Run in one test, Then sees only the
    /// second scene's output.
    /// </summary>
    static StringWriter printed;

    static string Run(string scene, params string[] commands)
    {
        // Out is set before Open so that lines printed while the scene opens, such as the version
        // text at 0.00s, are captured.
        Engine.Out = printed = new StringWriter();
        Player.Open(scene);
        return Then(commands);
    }

    /// <summary>Types more commands; returns all printed since the scene was opened.</summary>
    static string Then(params string[] commands)
    {
        foreach (string command in commands)
            Player.Do(command);
        return printed.ToString();
    }

    /// <summary>
    /// Splits on '\n', so a line counts once however often the part appears in it; the parameter
    /// hides the static field of the same name.
    /// </summary>
    static int Count(string printed, string part) => printed.Split('\n').Count(l => l.Contains(part));

    [Fact]
    public void MenuShowsVersionAndKeepsTheCharacterAnimating()
    {
        // Expects exactly two Idle cross-fades in about three seconds, one of them right after the
        // second About press shows the character again.
        string printed = Run("MainMenu", "wait 2", "press About", "press About", "wait 1");
        Assert.Contains("[0.00s] appversion says \"v1.0\"", printed);
        Assert.Equal(2, Count(printed, "character cross-fades to Idle"));
        Assert.Contains("character shown\n[2.02s] character cross-fades to Idle", printed);
    }

    [Fact]
    public void AboutTogglesThePanelAndTheCharacter()
    {
        string printed = Run("MainMenu", "press About", "press About");
        // Each press plays the click first, and the panel and the character always switch in
        // opposite directions.
        Assert.Contains("sound button once\n[0.00s] panelAbout shown\n[0.00s] character hidden\n[0.00s] sound button once\n[0.00s] panelAbout hidden\n[0.00s] character shown", printed);
    }

    [Fact]
    public void CameraOpensTheARScene()
    {
        string printed = Run("MainMenu", "press Camera");
        Assert.Contains("sound button once\n[0.00s] scene 1 AR loaded", printed);
    }

    [Fact]
    public void ExitQuitsWithAClick()
    {
        string printed = Run("MainMenu", "press Exit");
        // Quit must be the last line printed and must also set the Engine.Quit flag.
        Assert.EndsWith("sound button once\n[0.00s] quit", printed.TrimEnd());
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void TapOpensOnlyTheLinkUnderIt()
    {
        // Of the five taps, only one opens a link; taps before About opens the panel and taps off
        // a link print nothing.
        string printed = Run("MainMenu", "tap 150 10", "press About", "tap 50 10", "tap 300 25", "tap 300 5");
        Assert.Equal(1, Count(printed, "open URL"));
        Assert.Contains("open URL https://example.org/kontak", printed);
    }

    [Fact]
    public void ARSceneStartsWithMusicAndTheYellowPrompt()
    {
        string printed = Run("MainMenu", "press Camera");
        // Each fragment is searched anywhere in the transcript, so this test checks presence and
        // not order.
        foreach (string line in new[] { "Character4 hidden", "Character4b shown", "spotLight hidden", "prison hidden", "sound music plays", "subtitletext colour yellow", "subtitletext says \"Arahkan kamera" })
            Assert.Contains(line, printed);
    }

    [Fact]
    public void PlayWithNoTargetOnlyClicks()
    {
        string printed = Run("AR", "press Play", "wait 100");
        // With no target scanned, Play only clicks and nothing is printed for the next 100
        // seconds.
        Assert.EndsWith("sound button once", printed.TrimEnd());
    }

    [Fact]
    public void ScannedTargetNameReachesTheControllers()
    {
        // The unknown name is reported, and each controller's TargetNamesent field holds the last
        // scanned name.
        string printed = Run("AR", "scan 009", "scan 003");
        Assert.Contains("no image target 009 here", printed);
        GameObject manager = GameObject.Find("ScriptManager");
        Assert.Equal("003", manager.GetComponent<MainController>().TargetNamesent);
        Assert.Equal("003", manager.GetComponent<SubtitleController>().TargetNamesent);
        Assert.Equal("003", manager.GetComponent<TimelineController>().TargetNamesent);
    }

    [Fact]
    public void PlayRunsTheScannedLessonOnItsTimes()
    {
        // Times count from Play. Lesson 001 ends at 30.5s, when the prompt turns back to yellow
        // and the music resumes.
        string printed = Run("AR", "scan 001", "press Play", "wait 31");
        foreach (string line in new[] { "[0.00s] sound music stops", "[0.00s] Character1 cross-fades to metarig|001", "[0.00s] sound clip1 plays",
            "[0.00s] subtitletext colour white", "[0.00s] subtitletext says \"Hai teman-teman", "[0.00s] mouth1timeline timeline plays",
            "[0.00s] eyes1timeline timeline plays", "[9.40s] Plane1 shown", "[12.40s] Plane1 hidden", "[30.50s] subtitletext colour yellow",
            "[30.50s] sound music plays" })
            Assert.Contains(line, printed);
    }

    [Fact]
    public void PlayAgainRestartsTheLesson()
    {
        // The second Play at 5s stops the mouth timeline and restarts the lesson, so Plane1
        // appears at 5 + 9.4 = 14.4s instead of 9.4s.
        string printed = Run("AR", "scan 001", "press Play", "wait 5", "press Play", "wait 10");
        Assert.Equal(2, Count(printed, "says \"Hai teman-teman"));
        Assert.Contains("[5.00s] mouth1timeline timeline stops", printed);
        Assert.DoesNotContain("[9.40s] Plane1 shown", printed);
        Assert.Contains("[14.40s] Plane1 shown", printed);
    }

    [Fact]
    public void Lesson004ClosesThePrisonAndDropsMoney()
    {
        string printed = Run("AR", "scan 004", "press Play", "wait 110");
        foreach (string line in new[] { "[0.00s] Character4b hidden", "[0.00s] Character4 shown", "[90.00s] prison shown",
            "[90.00s] prisontimeline timeline plays", "[90.00s] sound jailclosing once at 0.5", "[95.00s] prison hidden",
            "[96.50s] moneystack(Clone) spawned under moneyspawnlocation1, falling", "[98.90s] moneystack(Clone) spawned under moneyspawnlocation2",
            "[108.90s] moneystack(Clone) destroyed" })
            Assert.Contains(line, printed);
        // Fifty stacks are spawned and all fifty are destroyed within the 110 seconds. The first
        // two land at 96.5s and 98.9s, 2.4s apart.
        Assert.Equal(50, Count(printed, "moneystack(Clone) spawned"));
        Assert.Equal(50, Count(printed, "moneystack(Clone) destroyed"));
    }

    [Fact]
    public void PlayBuildsTheAudioPreviewTrackOfTheMouthTimeline()
    {
        string printed = Run("AR", "scan 001", "press Play");
        // The mouth timeline's graph is built when Play is pressed. Its root's first input is the
        // mixer, which has one input.
        Assert.Contains("mouth1timeline builds AudioPreviewTrack: AudioPreviewMixer with 1 input(s); AudioPreview clip: AudioPreviewPlayable", printed);
        MainController main = GameObject.Find("ScriptManager").GetComponent<MainController>();
        PlayableDirector mouth = GameObject.Find("ScriptManager").GetComponent<TimelineController>().mouth1timeline;
        var track = (AudioPreviewTrack)((TimelineAsset)mouth.playableAsset).tracks[0];
        Playable mixer = mouth.playableGraph.GetRootPlayable(0).GetInput(0);
        Assert.Equal(1, mixer.GetInputCount());
        AudioPreviewPlayable played = ((ScriptPlayable<AudioPreviewPlayable>)mixer.GetInput(0)).GetBehaviour();
        // The playing behaviour is a separate instance from the clip's template, yet it holds the
        // same clip as MainController.clip1.
        Assert.NotSame(((AudioPreview)track.clips[0]).template, played);
        Assert.Same(main.clip1, played.clip);
    }

    [Fact]
    public void FlashlightSwitchesTorchAndSpotlightTogether()
    {
        string printed = Run("AR", "press Flashlight", "press Flashlight");
        // The torch and spotLight switch together, the torch first each time.
        Assert.Contains("torch on\n[0.00s] spotLight shown\n[0.00s] torch off\n[0.00s] spotLight hidden", printed);
    }

    [Fact]
    public void BackReturnsToTheMenuWithTheTorchOff()
    {
        string printed = Run("AR", "press Flashlight", "press Back");
        // Back turns the torch off before scene 0 loads.
        Assert.Contains("torch off\n[0.00s] scene 0 MainMenu loaded", printed);
    }

    [Fact]
    public void PrisonPropsLogAndHide()
    {
        Assert.EndsWith("log: success", Run("AR", "press ActivatePrison").TrimEnd());
        // Continues in the AR scene opened by the Run above. After lesson 004 reaches 91s,
        // DectivatePrison leaves the prison hidden as the final line.
        Assert.EndsWith("[91.00s] prison hidden", Then("scan 004", "press Play", "wait 91", "press DectivatePrison").TrimEnd());
    }

    [Fact]
    public void SpawnTestDropsTenCopiesThatEachLastTenSeconds()
    {
        // Each Run reopens the scene and restarts its clock, so nothing has spawned by 2.9s. The
        // first copy appears at 3.0s.
        string printed = Run("Test", "wait 2.9");
        Assert.Equal(0, Count(printed, "spawned"));
        printed = Run("Test", "wait 15");
        Assert.Equal(10, Count(printed, "doi(Clone) spawned under lokasidoi"));
        Assert.Contains("[3.00s] doi(Clone) spawned", printed);
        Assert.Contains("[4.80s] doi(Clone) spawned", printed);
        Assert.Equal(10, Count(printed, "doi(Clone) destroyed"));
        Assert.Contains("[13.00s] doi(Clone) destroyed", printed);
        // Each copy is destroyed ten seconds after it spawns: 3.0s to 13.0s, and 4.8s to 14.8s.
        Assert.Contains("[14.80s] doi(Clone) destroyed", printed);
    }

    [Fact]
    public void StarCalculatorBuysAndPaysOut()
    {
        // Starts with a balance of 1000. The first tier-1 purchase lowers it to 990, so tier 1
        // costs 10. Each nextbutton press moves the period text forward by 40 days.
        string printed = Run("Test2", "type fieldvp 1000", "press entervp", "press bintang1tambah", "press bintang2tambah",
            "press bintang3tambah", "press bintang3tambah", "type field1 30", "type field2 30", "press nextbutton", "press nextbutton");
        foreach (string line in new[] { "saldotext says \"Saldo = 990 VP\"", "bintang1 says \"0.3\"", "saldotext says \"Saldo = 890 VP\"",
            "totaltext says \"3.399 VP/hari\"", "saldotext says \"Saldo = 991.97 VP atau Rp.14567700\"", "bintang2 says \"0\"",
            "bulantext says \"1 bulan atau 40 hari\"", "bulantext says \"2 bulan atau 80 hari\"" })
            Assert.Contains(line, printed);
        // The tier-3 value is printed exactly once even though tier 3 was bought twice.
        Assert.Equal(1, Count(printed, "bintang3 says \"15.75\""));
    }

    [Fact]
    public void StarCalculatorCapsTiersAndRefusesWhatTheBalanceCannotCover()
    {
        Run("Test2", "type fieldvp 2000", "press entervp");
        // Ten tier-1 presses stop at a count of 8, and eleven tier-2 presses stop at 10, which
        // shows the caps.
        string printed = Then(Enumerable.Repeat("press bintang1tambah", 10).Concat(Enumerable.Repeat("press bintang2tambah", 11)).ToArray());
        Assert.EndsWith("textcount1 says \"8\"", printed.Split('\n').Last(l => l.Contains("textcount1")));
        Assert.EndsWith("textcount2 says \"10\"", printed.Split('\n').Last(l => l.Contains("textcount2")));
        // Selling one tier-1 star updates the balance to 930 before the count drops to 7.
        Assert.Contains("saldotext says \"Saldo = 930 VP\"\n[0.00s] textcount1 says \"7\"", Then("press bintang1kurang"));

        // A balance of 95 cannot cover tier 2, so no tier-2 count is printed. Tier 1 is still
        // bought: 95 - 10 = 85.
        printed = Run("Test2", "type fieldvp 95", "press entervp", "press bintang2tambah", "press bintang1tambah");
        Assert.Equal(0, Count(printed, "textcount2"));
        Assert.Contains("saldotext says \"Saldo = 85 VP\"", printed);
    }
}
