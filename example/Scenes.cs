// The scenes of Build Settings 0-4, built in code with the values a scene would hold; sprites,
// textures, clips and the mixer are blank placeholders named after their fields.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Type = weaponDetails.WeaponType;

public static class Scenes
{
    public const string OwnPackage = "com.example.shooter";

    // name, type, price, paid in gold, then damage, range, clip size, fire rate and zoom at the
    // first of four levels, and the price of the first upgrade
    static readonly (string name, Type type, int price, bool gold, float damage, float range, float clip, float rate, float zoom, int upgrade)[] weapons =
    {
        ("M4 Carbine", Type.AssultRifle, 0, false, 30, 40, 30, 0.1f, 1.5f, 500),
        ("AK-47", Type.AssultRifle, 1500, false, 38, 45, 30, 0.12f, 1.5f, 700),
        ("FAMAS", Type.AssultRifle, 8, true, 34, 50, 25, 0.08f, 2, 2),
        ("Beretta M9", Type.Pistol, 0, false, 15, 20, 15, 0.3f, 1, 300),
        ("Desert Eagle", Type.Pistol, 12, true, 40, 25, 7, 0.5f, 1, 3),
        ("SVD Dragunov", Type.Sniper, 0, false, 70, 90, 10, 1, 4, 800),
        ("AW50 Sniper Rifle", Type.Sniper, 20, true, 95, 120, 5, 1.5f, 6, 4),
    };

    // summary, cash, gold and XP rewards, energy, and the damage, range and clip size required
    static readonly (string summary, int cash, int gold, int xp, int energy, int damage, int range, int clip)[] missions =
    {
        ("Clear the checkpoint", 500, 1, 100, 5, 25, 35, 25),
        ("Hold the bridge", 700, 2, 150, 5, 35, 45, 30),
        ("Take the outpost", 900, 3, 200, 5, 45, 55, 34),
    };

    // title, GameValues counter, target, reward, paid in gold
    static readonly (string title, string counter, int target, int reward, bool gold)[] achievements =
    {
        ("First Blood", "NumberOfTotalKills", 1, 200, false),
        ("Big Spender", "TotalCashSpend", 1000, 2, true),
        ("Headhunter", "NumberOfHeadshots", 5, 500, false),
    };

    public static void Register()
    {
        // The order here gives the build indices, so Loading is 0, Menu 1, Mission 2 (the index
        // Mission.gameSceneIndex holds by default), Intro 3 and Video 4. In the Video entry Wire
        // must run before fillAmount is set, because SceneLoadingBar is null until Wire gives it a
        // blank Image; Wire returns its argument, so the call chains.
        UnityEngine.SceneManagement.SceneManager.buildSettings.AddRange(new (string, Action)[]
        {
            ("Loading", Loading), ("Menu", Menu), ("Mission", MissionScene), ("Intro", () => Add<FirstLoading>("FirstLoading")),
            ("Video", () => Wire(Add<videoplayerIn>("videoplayerIn")).SceneLoadingBar.fillAmount = 0)
        });
    }

    static void Loading()
    {
        LoadingData loading = Add<LoadingData>("LoadingData");
        // Sizing the array first lets Wire fill all twenty slots with blank sprites named
        // gunsImages0 to gunsImages19; a null array would stay null.
        loading.gunsImages = new Sprite[20];
        Wire(loading);
    }

    static void Menu()
    {
        mainmenu m = Add<mainmenu>("MainMenu");
        Transform root = m.transform;
        // isBackPressExit set means the back key on this scene closes the game rather than going
        // back.
        m.gameObject.AddComponent<backPress>().isBackPressExit = true;
        m._soundManager = Sound();
        // The holder makes an inactive object under the menu named after the weapon; Weapons then
        // strips its spaces, so "M4 Carbine" becomes "M4Carbine".
        m.AssultRiflesWeapons = Weapons(Type.AssultRifle, i => Make(weapons[i].name, root, false));
        m.PistolWeapons = Weapons(Type.Pistol, i => Make(weapons[i].name, root, false));
        m.SniperWeapons = Weapons(Type.Sniper, i => Make(weapons[i].name, root, false));
        // The menu's missions get no AI players or positions, as inMissionScene is false.
        m.StoryMissions = Missions("Story", root, false);
        m.ContractMissions = Missions("Contract", root, false);
        m.PistolMissions = Missions("Pistol", root, false);
        m.SniperMissions = Missions("Sniper", root, false);
        // Index 0 is cash and 1 is gold; the achievement rows below share this same array.
        m.CurrencySprites = new[] { Blank<Sprite>("cash"), Blank<Sprite>("gold") };
        m.popup = Make("popup", root, false);
        m.popupText = Add<Text>("popupText", m.popup.transform);
        m.Toast = Add<Text>("Toast", Make("ToastPanel", root, false).transform);
        m.BuyUpgradeButton = Add<Button>("BuyUpgradeButton", root);
        Add<Text>("BuyUpgradeButtonText", m.BuyUpgradeButton.transform).text = "Upgrade";
        // The effect starts inactive; with autoDeactive it turns itself off 0.5 seconds after
        // being shown.
        autoDeactiveDestroy effect = Add<autoDeactiveDestroy>("ButtonClickEffect", root, false);
        effect.autoDeactive = true;
        effect.time = 0.5f;
        m.ButtonClickEffect = effect.gameObject;
        m.energyTimePopup = Wire(Add<energyReward>("energyTimePopup", root, false)).gameObject;
        m._boxBar = Add<BoxBar>("BoxBar", root);
        // Four bars, each with one child, for example Bar0 holding Bar0Fill.
        m._boxBar.Bars = Enumerable.Range(0, 4).Select(i => Make("Bar" + i, m._boxBar.transform)).ToArray();
        Array.ForEach(m._boxBar.Bars, bar => Make(bar.name + "Fill", bar.transform));
        m.AchievementsObject = Make("AchievementsObject", root).transform;
        for (int i = 0; i < achievements.Length; i++)
        {
            Achievements row = Add<Achievements>("Achievement" + i, m.AchievementsObject);
            (row.AchievementName, row.AchievementID, row.CompleteValue, row.Reward, row.isRewardGold) = achievements[i];
            // Set before Wire, which only fills null fields, so the row keeps this Image on its
            // own object.
            row.ProgressBarButton = row.gameObject.AddComponent<Image>();
            row.gameObject.AddComponent<Button>();
            row.CurrencyIcons = m.CurrencySprites;
            // The prefix keeps the blanks of each row apart, for example
            // "Achievement0.ProgressBar" against "Achievement1.ProgressBar".
            Wire(row, row.name + ".");
        }
        GameObject ads = Make("Ads");
        ads.tag = "Ads";
        Ads adsScript = ads.AddComponent<Ads>();
        (adsScript.AppID, adsScript.InterstitialAdID, adsScript.BannerAdID) = ("app-id", "interstitial-id", "banner-id");
        (adsScript.TestAds, adsScript.TestInterstitialAdID, adsScript.TestBannerAdID) = (true, "test-interstitial-id", "test-banner-id");
        Engine.MakeAsset(ads);
        m.ads = ads;
        // These arrays are sized but left empty, so the Wire call below gives each slot a blank
        // element; MissionIcons takes the three Story missions' length.
        m.cashTexts = new Text[2];
        m.goldTexts = new Text[2];
        m.energyTexts = new Text[2];
        m.SelectedWeaponButtonSprites = new Sprite[2];
        m.WeaponSelectionButtons = new Image[4];
        m.MissionTypeSprites = new Sprite[4];
        m.GameTypeButtons = new Image[4];
        m.GameModeButtonSprites = new Sprite[4];
        m.LevelTextures = new Texture[3];
        m.MissionIcons = new Image[m.StoryMissions.Length];
        // Everything read below (the sliders, the toggle, the screens) exists only after this
        // call.
        Wire(m);
        foreach (Image icon in m.MissionIcons)
        {
            icon.sprite = m.MissionLocked;
            // A disabled Button makes Host's click on a locked mission icon print "not
            // interactable" instead of calling a method.
            icon.gameObject.AddComponent<Button>().interactable = false;
        }
        (m.QualitySlider.maxValue, m.SensitivitySlider.minValue) = (QualitySettings.names.Length - 1, 0.1f);
        // The handlers take the control itself rather than its value, so each lambda drops v and
        // passes the slider or toggle.
        m.SensitivitySlider.onValueChanged.AddListener(v => m.setSensitivity(m.SensitivitySlider));
        m.QualitySlider.onValueChanged.AddListener(v => m.setQuality(m.QualitySlider));
        m.AutoFireToggle.onValueChanged.AddListener(on => m.SetAutoFireToggle(m.AutoFireToggle));
        // These screens start hidden, as the menu opens on its main panel.
        foreach (GameObject hidden in new[] { m.GameStartButton, m.WeaponUpgradePopup, m.loadingScreen, m.levelSelectionScreen, m.detailPanel, m.weaponDetailScreen, m.AchievementScreen, m.GrenadeObject })
        {
            hidden.SetActive(false);
        }
        Tutorial tutorial = Add<Tutorial>("Tutorial");
        tutorial._mainMenu = m;
        Wire(tutorial);
        tutorial.WelcomeScreen.SetActive(false);
        tutorial.GamePlayTutorialScreen.SetActive(false);
        AdsLoader adsLoader = Add<AdsLoader>("AdsLoader");
        adsLoader.gamePkg = OwnPackage;
        adsLoader.url = Host.Ads.address + AdServer.AdsPath.TrimStart('/');
        adsLoader.AdImages = new RawImage[2];
        Wire(adsLoader);
        foreach (RawImage slot in adsLoader.AdImages)
        {
            // Both ad slots start hidden, and their Buttons take no clicks until an ad has loaded.
            slot.enabled = false;
            slot.gameObject.AddComponent<Button>().interactable = false;
        }
    }

    static void MissionScene()
    {
        GameManager gm = Add<GameManager>("GameManager");
        gm._SM = Sound();
        gm.player = Add<FPSPlayer>("Player");
        gm.player.tag = "Player";
        gm.player.gameObject.AddComponent<SphereCollider>();
        gm._playerWeapons = gm.player.gameObject.AddComponent<PlayerWeapons>();
        // Worked from the table: rifles fill slots 2-4, pistols 10-11 and snipers 16-17, so 16
        // plus the two snipers gives exactly 18 slots; slot 1 is the grenade.
        gm._playerWeapons.weaponOrder = new GameObject[16 + weapons.Count(w => w.type == Type.Sniper)];
        gm.AssultRifleWeapons = Slots(gm, Type.AssultRifle, 2);
        gm.Pistols = Slots(gm, Type.Pistol, 10);
        gm.Snipers = Slots(gm, Type.Sniper, 16);
        gm.Gurnades = Make("MK2Grenade", gm.player.transform, false).AddComponent<WeaponBehavior>();
        gm._playerWeapons.weaponOrder[1] = gm.Gurnades.gameObject;
        gm._cameraControl = Add<CameraControl>("Camera");
        gm._fade = Add<LevelLoadFade>("Fade");
        // A fully transparent black, so the fade starts clear.
        gm._fade.gameObject.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        gm.StoryMissions = Missions("Story", null, true);
        gm.ContractMissions = Missions("Contract", null, true);
        gm.PistolMissions = Missions("Pistol", null, true);
        gm.SniperMissions = Missions("Sniper", null, true);
        gm.GameTypeSprites = new Sprite[4];
        // Wire makes GameOverScreen and headshotAnimation, which the next lines configure.
        Wire(gm);
        gm.GameOverScreen.AddComponent<Image>();
        gm.GameOverScreen.SetActive(false);
        autoDeactiveDestroy headshot = gm.headshotAnimation.AddComponent<autoDeactiveDestroy>();
        (headshot.autoDeactive, headshot.time) = (true, 1);
        gm.headshotAnimation.SetActive(false);
        autoDeactiveDestroy banner = Add<autoDeactiveDestroy>("MissionStartBanner");
        (banner.autoDestroy, banner.time) = (true, 3);
        SphereCollider wall = Add<SphereCollider>("Wall");
        (wall.radius, wall.transform.position) = (2, new Vector3(10, 0, 10));
        Add<EnemyPint>("SpawnPoint").transform.position = new Vector3(0, 0, 25);
        EnemyPint cover = Add<EnemyPint>("CoverPoint");
        (cover.Box, cover._Color, cover.transform.position) = (true, Color.red, new Vector3(5, 0, 5));
        gizmos waypoint = Add<gizmos>("Waypoint");
        (waypoint.Radius, waypoint.GizmosColor, waypoint.transform.position) = (1, Color.black, new Vector3(20, 0, 0));
        ColorAnimator overlay = Add<ColorAnimator>("DamageOverlay");
        overlay.ColorAnimationImage = overlay.gameObject.AddComponent<Image>();
        (overlay.ColorFrom, overlay.ColorTo, overlay.TimeSpeed) = (new Color(1, 0, 0, 0), new Color(1, 0, 0, 0.5f), 1);
    }

    // The weapon slots of one type in the player's weapon order, each a WeaponBehavior with the
    // weaponDetails the menu sells.
    static WeaponBehavior[] Slots(GameManager gm, Type type, int firstSlot) =>
        Weapons(type, i =>
        {
            GameObject slot = Make(weapons[i].name, gm.player.transform, false);
            // The offset within the type places each weapon: the Pistol at table index 4 goes to
            // 10 + 4 - 3 = 11.
            gm._playerWeapons.weaponOrder[firstSlot + i - Array.FindIndex(weapons, w => w.type == type)] = slot;
            slot.AddComponent<WeaponBehavior>();
            return slot;
        }).Select(w => w.GetComponent<WeaponBehavior>()).ToArray();

    /// <summary>
    /// Only weapons of the given type are taken, in table order; holder decides where each weapon's
    /// object lives.
    /// </summary>
    static weaponDetails[] Weapons(Type type, Func<int, GameObject> holder) =>
        Enumerable.Range(0, weapons.Length).Where(i => weapons[i].type == type).Select(i =>
        {
            var w = weapons[i];
            weaponDetails d = holder(i).AddComponent<weaponDetails>();
            d.gameObject.name = w.name.Replace(" ", "");
            (d.WeaponID, d.WeaponName, d._WeaponType, d.price, d.isGoldPurchase) = (w.name, w.name, w.type, w.price, w.gold);
            d.DamageUpgrades = Levels(w.damage, 5);
            d.RangeUpgrades = Levels(w.range, 5);
            d.ClipSizeUpgrades = Levels(w.clip, 2);
            // Fire rate drops by a tenth of its first value per level: 0.1 gives 0.1, 0.09, 0.08,
            // 0.07.
            d.FireRateUpgrades = Levels(w.rate, -w.rate / 10);
            d.ZoomUpgrades = Levels(w.zoom, 0.5f);
            // For an upgrade of 500 the prices are 500, 1000, 1500, then 0 at the top level, where
            // no upgrade remains.
            d.UpgradePrices = new[] { w.upgrade, 2 * w.upgrade, 3 * w.upgrade, 0 };
            return d;
        }).ToArray();

    /// <summary>
    /// Always four levels: 30 with step 5 gives 30, 35, 40, 45.
    /// </summary>
    static float[] Levels(float first, float step) => Enumerable.Range(0, 4).Select(i => first + i * step).ToArray();

    // Three missions of a mode; in the mission scene each has three AI players, the first two
    // placed at the start, and two player positions: the wall hides the first from the third AI
    // player, and the second from the first.
    static Mission[] Missions(string mode, Transform parent, bool inMissionScene) =>
        Enumerable.Range(0, missions.Length).Select(i =>
        {
            var d = missions[i];
            // Missions start inactive, named for example StoryMission0, with the summary "Story 1:
            // Clear the checkpoint".
            Mission m = Add<Mission>(mode + "Mission" + i, parent, false);
            (m.MissionType, m.MissionIndex, m.MissionSummary) = (mode, i, mode + " " + (i + 1) + ": " + d.summary);
            (m.CashReward, m.GoldReward, m.XP_Reward, m.takeEnergy) = (d.cash, d.gold, d.xp, d.energy);
            (m.WeaponDamageRequired, m.WeaponRangeRequired, m.WeaponClipSizeRequired) = (d.damage, d.range, d.clip);
            if (inMissionScene)
            {
                m.RequiredAIPlayers = Enumerable.Range(0, 3).Select(k => Add<CanSeePlayer>(mode + i + "Enemy" + k, m.transform).gameObject).ToArray();
                m.RequiredAIPlayers[0].transform.position = new Vector3(0, 0, 20);
                m.RequiredAIPlayers[1].transform.position = new Vector3(-3, 0, 20);
                m.RequiredAIPlayers[2].transform.position = new Vector3(20, 0, 20);
                // Only the first two AI players are AI_Prefabs, so ActivateAIPlayers never touches
                // the third.
                m.AI_Prefabs = m.RequiredAIPlayers.Take(2).ToArray();
                m.ChangePositionOnKills = 2;
                // Position0 is left where it was made, at the origin; Position1 goes to (20,0,0).
                m.PlayerPositions = new[] { Make(mode + i + "Position0", m.transform).transform, Make(mode + i + "Position1", m.transform).transform };
                m.PlayerPositions[1].position = new Vector3(20, 0, 0);
            }
            return m;
        }).ToArray();

    /// <summary>
    /// Each scene that calls this gets its own SoundManager object.
    /// </summary>
    static SoundManager Sound()
    {
        SoundManager sound = Add<SoundManager>("SoundManager");
        sound.OkReady = new AudioClip[2];
        Wire(sound);
        // Both sliders run from -80 to 0, and each change goes straight to the manager's handler.
        sound.MusicSlider.minValue = sound.SFXSlider.minValue = -80;
        sound.MusicSlider.maxValue = sound.SFXSlider.maxValue = 0;
        sound.MusicSlider.onValueChanged.AddListener(sound.ChangeMusicVolume);
        sound.SFXSlider.onValueChanged.AddListener(sound.ChangeSFX);
        // Needs Wire to have made both snapshots and the blank master mixer first.
        sound.paused.audioMixer = sound.Unpaused.audioMixer = sound.MasterAudioMixer;
        return sound;
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Parenting comes before SetActive, so an inactive object already sits under its parent.
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

    static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    // Gives each empty inspector reference to a UI element, camera, audio source, object or asset
    // a blank one of its own, named after the field, under the component's object; an array that
    // the builder sized gets one in each empty slot.
    static T Wire<T>(T owner, string prefix = "") where T : Component
    {
        foreach (FieldInfo f in owner.GetType().GetFields())
        {
            // Only public instance fields are visited; a null array is neither an Array nor
            // filled, so it stays null.
            if (f.GetValue(owner) is Array array)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    // Slots keep any element already set; empty ones are named after field and
                    // index, such as gunsImages0.
                    array.SetValue(array.GetValue(i) ?? Blank(f.FieldType.GetElementType(), prefix + f.Name + i, owner.transform), i);
                }
            }
            else if (f.GetValue(owner) == null && !f.FieldType.IsArray)
            {
                // A field whose type Blank does not handle stays null.
                f.SetValue(owner, Blank(f.FieldType, prefix + f.Name, owner.transform));
            }
        }
        return owner;
    }

    static object Blank(System.Type type, string name, Transform parent)
    {
        if (type == typeof(GameObject) || type == typeof(Transform))
        {
            GameObject go = Make(name, parent);
            // Either way a new object named after the field is placed under the owner.
            return type == typeof(GameObject) ? go : go.transform;
        }
        // Any UI type (Text, Image, Slider and the like) gets an object of its own holding that
        // component.
        if (type.Namespace == "UnityEngine.UI" || type == typeof(Camera) || type == typeof(AudioSource))
        {
            return Make(name, parent).AddComponent(type);
        }
        if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
        {
            // Assets such as sprites, clips and mixers are made without an object and stay out of
            // the hierarchy.
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        return null;
    }
}
