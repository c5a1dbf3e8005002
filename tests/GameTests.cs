/*
 * xUnit tests that drive the game scripts from outside the engine and read what they print through
 * Output. The tests share static state (Resources.root, the WWW_HOST variable, Settings.inits,
 * LevelMap.mapCamera, Input.pressedKey, TimeGet.Instance), so the assembly attribute turns off
 * parallel runs. Scene tests build an Example and feed it frame lines the way Main does, while the
 * other tests call one script directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using AutoLocalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Init counts its runs in inits, so a test can check that the single entity is set up exactly
/// once.
/// </summary>
public class Settings : SingletonScriptableObject<Settings>
{
    public static int inits;

    protected override void Init()
    {
        inits++;
    }
}

/// <summary>
/// Init throws on its first try only, to check that a failed set-up is not remembered as done.
/// </summary>
public class FailsOnce : ScriptableObjectWithInit
{
    public int tries;

    protected override void Init()
    {
        if (++tries == 1)
        {
            throw new InvalidOperationException();
        }
    }
}

public class GameTests
{
    /// <summary>
    /// Debug.Log writes to Console.Out, so its output is captured here; LogError goes to
    /// Console.Error and is not captured.
    /// </summary>
    private static string Output(Action _action)
    {
        TextWriter _out = Console.Out;
        StringWriter _writer = new StringWriter();
        Console.SetOut(_writer);
        try
        {
            _action();
        }
        finally
        {
            // The writer is restored in finally, so an Assert that fails inside the action doesn't
            // leave the console redirected for later tests.
            Console.SetOut(_out);
        }
        return _writer.ToString();
    }

    [Fact]
    public void MathHelpers()
    {
        // The expected values match FromToRotation from (1,0,0) to (1,4,0)−(1,1,0) = (0,3,0): the
        // cross product is (0,0,1) and s = √2, so z = w = 1/√2 ≈ 0.7071.
        Quaternion _quat = AMath.Vec3ToQuaternion(new Vector3(1, 1, 0), new Vector3(1, 4, 0), new Vector3(1, 0, 0));
        Assert.Equal(0.7071f, _quat.z, 3);
        Assert.Equal(0.7071f, _quat.w, 3);
        Assert.Equal(1f, AMath.Vec3ToQuaternion(new Vector3(1, 1, 0), new Vector3(1, 1, 0), new Vector3(1, 0, 0)).w);
        // When min is above max, as in (1, 3, 2) and (9, 2, 1), the result expected is the min.
        Assert.Equal(new[] { 5, 0, 3 }, new[] { Clamp.I_Clamp(7, 0, 5), Clamp.I_Clamp(-1, 0, 5), Clamp.I_Clamp(1, 3, 2) });
        Assert.Equal(new[] { 0.5f, 2f }, new[] { Clamp.F_Clamp(0.2f, 0.5f, 1f), Clamp.F_Clamp(9f, 2f, 1f) });
        // 14 = 2 + (10 − 2) × 1.5, so t is not held to 1.
        Assert.Equal(14f, Lerp.F_Lerp(2, 10, 1.5f));
    }

    [Fact]
    public void RoomItemSpritesByName()
    {
        // The root is set again because another test points it at a temporary folder, and tests
        // don't run in a fixed order.
        Resources.root = Path.Combine(AppContext.BaseDirectory, "Resources");
        AssetBundleManager _manager = new GameObject("Room").AddComponent<AssetBundleManager>();
        _manager.StartCoroutine(_manager.Load());
        Assert.Equal(new[] { "Bed", "Chair" }, _manager.GetAllSprite().Keys.Order());
        Sprite _bed = _manager.GetSpriteFromAssetBundle("Bed");
        Assert.Equal("Bed", _bed.name);
        Assert.Same(_bed, _manager.GetSpriteFromAssetBundle("Bed"));
        // The returned object must be non-null for .name to be read; only its name is null, and
        // the log must mention the name that was asked for.
        Assert.Contains("Sofa", Output(() => Assert.Null(_manager.GetSpriteFromAssetBundle("Sofa").name)));
    }

    [Fact]
    public async Task DownloadSavesWhatTheServerSends()
    {
        HttpListener _listener = new HttpListener();
        _listener.Prefixes.Add("http://127.0.0.1:8765/");
        _listener.Start();
        Task _serve = Task.Run(() =>
        {
            HttpListenerContext _context = _listener.GetContext();
            // Only the expected path and query get the three bytes; any other request gets an
            // empty body.
            _context.Response.Close(_context.Request.Url.PathAndQuery == "/s/xxxxxxxxxxxxxxx/roomitem?dl=1" ? new byte[] { 1, 2, 3 } : new byte[0], false);
        });
        // The download keeps its path and query but goes to the local listener; the variable stays
        // set afterwards.
        Environment.SetEnvironmentVariable("WWW_HOST", "http://127.0.0.1:8765");
        AssetBundleManager _manager = new GameObject("Room").AddComponent<AssetBundleManager>();
        _manager.StartCoroutine(_manager.LoadAssetBundleCoroutine());
        // Waiting for the response before Stop means the second run meets a closed port and fails.
        await _serve;
        _listener.Stop();
        // 通信エラーでは前のファイルが残る
        _manager.StartCoroutine(_manager.LoadAssetBundleCoroutine());
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(Application.temporaryCachePath, "img.unity3d")));
    }

    [Fact]
    public void EntityNeedsExactlyOneAsset()
    {
        // An empty new folder means LoadAll finds no Settings, so Entity is null.
        Resources.root = Directory.CreateTempSubdirectory().FullName;
        Assert.Null(Settings.Entity);
        // An .asset file holds a class's full name; Settings has no namespace, so the plain name
        // resolves.
        File.WriteAllText(Path.Combine(Resources.root, "A.asset"), "Settings");
        File.WriteAllText(Path.Combine(Resources.root, "B.asset"), "Settings");
        // Two matching assets also give null, and null results aren't kept: each read looks again.
        Assert.Null(Settings.Entity);
        File.Delete(Path.Combine(Resources.root, "B.asset"));
        Assert.Equal("A", Settings.Entity.name);
        Assert.Same(Settings.Entity, Settings.Entity);
        // Several reads of Entity still leave a single Init.
        Assert.Equal(1, Settings.inits);
    }

    [Fact]
    public void InitThatThrowsIsTriedAgain()
    {
        FailsOnce _asset = new FailsOnce();
        Assert.Throws<InvalidOperationException>(() => _asset.InitIfNeeded());
        _asset.InitIfNeeded();
        _asset.InitIfNeeded();
        // tries is 2: the failure was not recorded, and the success stops the third call from
        // running Init.
        Assert.Equal(2, _asset.tries);
    }

    [Fact]
    public void FortuneRowFilledFromMasterData()
    {
        FortuneBase _fortune = new FortuneBase();
        _fortune.Load(new Dictionary<string, string> { { "Otter", "Lucky" }, { "Id", "1" } });
        Assert.Equal("Lucky", _fortune.Otter);
        Assert.Null(_fortune.Sloth);
    }

    [Fact]
    public void WarpButtonFacesCameraAndGoesBackOneMap()
    {
        Example _scene = null;
        // The log printed while the scene starts is swallowed.
        Output(() => _scene = new Example());
        Assert.Equal(-2, _scene.button.transform.Find("BG").GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(LevelMap.mapCamera.transform.rotation, _scene.button.transform.rotation);
        // The first click goes from Map2 to Map1; the second finds index 0 and changes nothing.
        Assert.Equal("Map: Map1\nMap: Map1\n", Output(() =>
        {
            _scene.Frame("click");
            _scene.Frame("click");
        }));
    }

    [Fact]
    public void InterstitialLoadsAtStartAndShows()
    {
        Example _scene = null;
        // The plugin's Load raises AdLoaded at once, so the load-complete log appears during
        // construction.
        Assert.Contains("広告のロード完了", Output(() => _scene = new Example()));
        Assert.Contains("shown", Output(() => _scene.Frame("ad")));
    }

    [Fact]
    public void PPrintsDateOnFirstCheckOfTheDay()
    {
        Example _scene = null;
        Output(() => _scene = new Example());
        // Date starts at default(DateTime), so the first check of a run always sees a new day and
        // prints it in short-date format.
        Assert.Contains(DateTime.Now.ToString("d"), Output(() => _scene.Frame("P")));
        // On the same day only the Map line is printed: "Map: Map2\n" splits into two parts,
        // giving 1.
        Assert.Equal(1, Output(() => _scene.Frame("P")).Split('\n').Length - 1);
    }
}
