// The start: builds in code the scene that the scripts expect, and plays the engine's part.
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// シーンを組み立てて、エンジンの代わりにフレームを回す
/// </summary>
public class Example
{
    /// <summary>
    /// シーンの部品
    /// </summary>
    public MapAssistant mapAssistant;
    public GameObject button;
    public TimerChecker timer;
    public InterstitialObject interstitial;
    public AssetBundleManager assetBundle;

    /// <summary>
    /// シーンを組み立ててStartを呼ぶ
    /// </summary>
    public Example()
    {
        // LevelMap's Awake runs inside AddComponent and stores this object's Camera in
        // LevelMap.mapCamera, so the Camera must be added first.
        GameObject _camera = new GameObject("MapCamera");
        _camera.AddComponent<Camera>();
        _camera.AddComponent<LevelMap>();
        // The scene test expects the warp button to end up with exactly this rotation.
        _camera.transform.rotation = new Quaternion(0.2588f, 0, 0, 0.9659f);

        // Map2 at index 1 is shown, so one click steps back to Map1 and a second click stops at
        // index 0.
        mapAssistant = new GameObject("MapAssistant").AddComponent<MapAssistant>();
        mapAssistant.maps = new[] { new GameObject("Map1"), new GameObject("Map2") };
        mapAssistant.maps[0].SetActive(false);
        mapAssistant.currentMap = 1;

        button = new GameObject("PreviouseMapWarpButton");
        button.transform.position = new Vector3(1, 2.7f, 0);
        GameObject _bg = new GameObject("BG");
        _bg.transform.parent = button.transform;
        _bg.AddComponent<SpriteRenderer>();
        button.AddComponent<PreviouseMapWarpButton>();

        GameObject _game = new GameObject("Game");
        timer = _game.AddComponent<TimerChecker>();
        interstitial = _game.AddComponent<InterstitialObject>();
        assetBundle = _game.AddComponent<AssetBundleManager>();

        // AddComponent only runs Awake, so Start is sent once all components exist; SendMessage
        // skips components without that method.
        button.SendMessage("Start");
        _game.SendMessage("Start");
    }

    /// <summary>
    /// 1フレーム：キー名ならそのキーを押す、clickでボタンを押す、adで広告を表示する
    /// </summary>
    public void Frame(string _line)
    {
        // Parsing is case-sensitive: "P" gives KeyCode.P, while "p", "click" or "ad" give None; a
        // number such as "1" also parses, to P.
        Input.pressedKey = Enum.TryParse(_line, out KeyCode _key) ? _key : KeyCode.None;
        if (_line == "click")
        {
            button.SendMessage("OnMouseDown");
        }
        if (_line == "ad")
        {
            interstitial.ShowInterstitial();
        }
        // Update runs after click or ad and before the key is cleared, so GetKeyDown sees the key
        // for this frame only.
        timer.gameObject.SendMessage("Update");
        Input.pressedKey = KeyCode.None;
        Console.WriteLine("Map: " + mapAssistant.maps[mapAssistant.currentMap].name);
    }

    static void Main()
    {
        Example _scene = new Example();
        Console.WriteLine("BG sortingOrder: " + _scene.button.transform.Find("BG").GetComponent<SpriteRenderer>().sortingOrder);
        Console.WriteLine("Button rotation: " + _scene.button.transform.rotation);

        // StartCoroutine runs each routine to its end before it returns, so the sprite keys and
        // the saved file are ready for the next lines.
        _scene.assetBundle.StartCoroutine(_scene.assetBundle.Load());
        Console.WriteLine("Sprites: " + string.Join(", ", _scene.assetBundle.GetAllSprite().Keys));
        _scene.assetBundle.StartCoroutine(_scene.assetBundle.LoadAssetBundleCoroutine());
        string _path = Path.Combine(Application.temporaryCachePath, "img.unity3d");
        Console.WriteLine(File.Exists(_path) ? "Saved: " + new FileInfo(_path).Length + " bytes" : "Not saved");

        string _line;
        while ((_line = Console.ReadLine()) != null)
        {
            _scene.Frame(_line);
        }
    }
}
