/*
 * Plays the game end to end by feeding lines to Program.Play, so every tap and wait passes through
 * the same frame loop as typed input. The constructor points persistentDataPath at a new temp
 * folder before Program.Begin builds the scene, so the saved level starts with none on file.
 * Helpers turn grid cells into pixel taps and read back texture names from GUI.buttons. The tests
 * look up each object by name every time, because LoadLevel destroys and recreates the whole
 * scene.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of ../shared/JOBS.md, played through the scene that the start builds, by frames and taps.
/// The scene is shared state, so these tests live in one class and run one at a time; each begins a new
/// scene with the best level saved in a temp folder of its own.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Index 0 is null so that a pattern value maps straight to its texture name; value 1 is white,
    /// the uncoloured cell.
    /// </summary>
    static readonly string[] Colours = { null, "white", "red", "green", "blue" };

    readonly string dataFile;

    public GameTests()
    {
        // This must come before Begin so the scene reads this folder; the getter creates the
        // folder when it is missing.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        // The tests read this file directly to check that the level is saved as plain text.
        dataFile = Path.Combine(Application.persistentDataPath, "data.dat");
        Program.Begin();
    }

    /// <summary>
    /// A cached reference would outlive a reload and point at a destroyed component, so each access
    /// finds the object anew.
    /// </summary>
    static Menu menu { get { return GameObject.Find("Main Camera").GetComponent<Menu>(); } }
    static Generator generator { get { return GameObject.Find("Main Camera").GetComponent<Generator>(); } }
    static test_1 recall { get { return GameObject.Find("Main Camera").GetComponent<test_1>(); } }

    static void Tap(float x, float y) { Program.Play("tap " + x + " " + y); }
    static void Wait(float seconds) { Program.Play("wait " + seconds); }
    /// <summary>
    /// Taps the centre of an 80-pixel cell whose top row is taken to start at y 80; for example,
    /// row 1, column 2 gives (200, 200).
    /// </summary>
    static void TapCell(int row, int column) { Tap(80 * column + 40, 80 * row + 120); }
    /// <summary>
    /// This is the centre of the 320x480 design screen.
    /// </summary>
    static void TapStart() { Tap(160, 240); }
    /// <summary>
    /// The same point near the bottom hits the ready button in the generator phase and the check
    /// button in the recall phase.
    /// </summary>
    static void TapReadyOrCheck() { Tap(160, 440); }
    static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
    /// <summary>
    /// Frame clears the list before its drawing pass, so this holds only the buttons from the last
    /// frame.
    /// </summary>
    static List<string> Buttons() { return GUI.buttons.Select(b => b.image.name).ToList(); }

    static List<string> PatternTextures()
    {
        // The grid is read row-major: k = 6 is row 1, column 2, which is why the recall test reads
        // Buttons()[6] after TapCell(1, 2).
        return Enumerable.Range(0, 16).Select(k => Colours[generator.array3[k / 4, k % 4]]).ToList();
    }

    /// <summary>Starts the game and shows the first pattern.</summary>
    static void StartGame()
    {
        TapStart();
        // This runs five frames of 0.02 s, so the newly enabled generator gets its Start and draws
        // the pattern.
        Wait(0.1f);
    }

    /// <summary>From the shown pattern: ready, then each cell tapped up to its colour in array3.</summary>
    static void EnterPattern()
    {
        TapReadyOrCheck();
        for (int k = 0; k < 16; k++)
            for (int step = 1; step < generator.array3[k / 4, k % 4]; step++)
                TapCell(k / 4, k % 4);
    }

    /// <summary>Runs Generator.Start after each setup; gives the most coloured cells and adds the colours seen.</summary>
    static int Patterns(int runs, System.Action setup, HashSet<int> seen)
    {
        int most = 0;
        for (int run = 0; run < runs; run++)
        {
            setup();
            // Start is called directly rather than through a frame, so each run deals a new
            // pattern at once.
            generator.Start();
            // Any value other than 1 is a coloured cell.
            int[] cells = generator.array3.Cast<int>().Where(c => c != 1).ToArray();
            most = System.Math.Max(most, cells.Length);
            seen.UnionWith(cells);
        }
        return most;
    }

    [Fact]
    public void StartScreenShowsTheBestLevelAndStartBeginsTheCountdown()
    {
        Assert.Equal("LEVEL 1", Text("txtHS"));
        Assert.Equal(new[] { "start" }, Buttons());
        Assert.Equal(3, Camera.allCameras.Length);

        // The tap destroys the Start Camera, so three enabled cameras become two.
        TapStart();

        Assert.Null(GameObject.Find("Start Camera"));
        Assert.Equal(2, Camera.allCameras.Length);
        Assert.True(generator.enabled);
        Wait(1);
        // Fifty frames of 0.02 s take 60 down to 59; the two-decimal precision absorbs the float
        // error in the sum.
        Assert.Equal(59f, menu.time, 2);
    }

    [Fact]
    public void GeneratorShowsTheLevelsPatternUntilReady()
    {
        StartGame();

        Assert.Equal(1, menu.nomerurovnya);
        Assert.Equal(PatternTextures().Append("ready"), Buttons());
        Assert.True(PatternTextures().Count(t => t != "white") <= 1);

        TapReadyOrCheck();

        Assert.False(generator.enabled);
        Assert.True(recall.enabled);
    }

    [Fact]
    public void RecallGridStartsWhiteAndEachTapCyclesTheCellsColour()
    {
        StartGame();
        TapReadyOrCheck();
        Wait(0.1f);
        Assert.Equal(Enumerable.Repeat("white", 16).Append("check"), Buttons());

        foreach (string colour in new[] { "red", "green", "blue", "white" })
        {
            TapCell(1, 2);
            Assert.Equal(colour, Buttons()[6]);
            Assert.All(Buttons().Take(16).Where((texture, k) => k != 6), texture => Assert.Equal("white", texture));
        }
    }

    [Fact]
    public void CheckFlashesRedOnAMismatchAndGoesOnToTheNextLevelOnAMatch()
    {
        StartGame();
        EnterPattern();
        // One extra tap moves the cell a colour past the pattern, which forces a mismatch.
        TapCell(0, 0);
        List<string> grid = Buttons();

        TapReadyOrCheck();

        Assert.Equal(grid, Buttons());
        Assert.Equal(Color.red, Camera.mainCamera.backgroundColor);
        Assert.Equal(Color.red, Camera.allCameras[1].backgroundColor);
        int flashes = 1;
        Color last = Color.red;
        // The 150 frames make three seconds; a flash is counted each time the colour changes into
        // red.
        for (int frame = 0; frame < 150; frame++)
        {
            Wait(Program.FrameTime);
            Color now = Camera.allCameras[1].backgroundColor;
            if (!now.Equals(last) && now.Equals(Color.red))
                flashes++;
            last = now;
        }
        // This is the first red plus two more.
        Assert.Equal(3, flashes);
        Assert.Equal(Color.black, Camera.mainCamera.backgroundColor);
        Assert.Equal(1, menu.nomerurovnya);

        // Three more taps complete the cycle of four colours, which puts the cell back on its
        // pattern colour.
        for (int step = 0; step < 3; step++)
            TapCell(0, 0);
        TapReadyOrCheck();

        Assert.Equal(60f, menu.time);
        Assert.Equal(2, menu.nomerurovnya);
        Assert.True(generator.enabled);
        Assert.False(recall.enabled);
        Assert.Equal("LEVEL: 2", Text("txtLvl"));
        Assert.Equal(PatternTextures().Append("ready"), Buttons());
        TapReadyOrCheck();
        Assert.Equal(Enumerable.Repeat("white", 16).Append("check"), Buttons());
    }

    [Fact]
    public void CountdownTurnsRedNearTheEndAndGameOverSavesTheLevelAndReloads()
    {
        StartGame();
        EnterPattern();
        // This check matches the pattern, which resets the timer and moves the game to level 2.
        TapReadyOrCheck();
        Wait(0.5f);
        Assert.Equal("59.50", Text("txtTime"));
        Assert.NotEqual(Color.red, GameObject.Find("txtTime").renderer.material.color);

        // This leaves 9.25 s on the timer.
        Wait(50.25f);
        Assert.Equal(Color.red, GameObject.Find("txtTime").renderer.material.color);
        Assert.InRange(GameObject.Find("txtTime").transform.localScale.x, 1.2f, 1.3f);

        Wait(10);
        Assert.Equal("GAME OVER", Text("txtTime"));
        Assert.Equal("", Text("txtLvl"));
        Assert.Equal("2", File.ReadAllText(dataFile));

        Wait(3);
        Assert.Equal("LEVEL 2", Text("txtHS"));
        Assert.Equal(new[] { "start" }, Buttons());
    }

    [Fact]
    public void TheBestLevelIsSavedAsTextAndShownByTheNextRun()
    {
        Assert.Equal(1, Config.Load());

        Config.Save(7);

        Assert.Equal("7", File.ReadAllText(dataFile));
        Assert.Equal(7, Config.Load());
        Program.Begin();
        Assert.Equal("LEVEL 7", Text("txtHS"));
    }

    [Fact]
    public void GameOverKeepsAHigherSavedLevel()
    {
        Config.Save(5);
        Program.Begin();
        StartGame();

        // Sixty-four seconds outlast the 60-second countdown and the reload after it; level 1 is
        // reached, so the saved 5 must stay.
        Wait(64);

        Assert.Equal("5", File.ReadAllText(dataFile));
        Assert.Equal("LEVEL 5", Text("txtHS"));
    }

    /// <summary>Over many patterns: the most coloured cells is the level's squares, and only its colours appear.</summary>
    [Theory]
    [InlineData(1, 1, new[] { 2 })]
    [InlineData(3, 2, new[] { 2, 3 })]
    [InlineData(6, 3, new[] { 2, 3, 4 })]
    public void EachLevelPlacesItsSquaresInItsColours(int level, int squares, int[] colours)
    {
        HashSet<int> seen = new HashSet<int>();
        // Each of the 300 runs sets nomerurovnya to level - 1 first; with that many runs, the
        // largest count is expected to reach the level's number of squares.
        int most = Patterns(300, () => menu.nomerurovnya = level - 1, seen);

        Assert.Equal(squares, most);
        Assert.Equal(colours, seen.OrderBy(c => c));
    }

    [Fact]
    public void LevelsPast45KeepTheLastRow()
    {
        // The level is set once, so the empty setup leaves it in place for every run.
        menu.nomerurovnya = 44;
        HashSet<int> seen = new HashSet<int>();
        int most = Patterns(100, () => { }, seen);

        Assert.True(most >= 10);
        Assert.Equal(new[] { 2, 3, 4 }, seen.OrderBy(c => c));
    }
}
