using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MenuRunsTheBagParadeShowsTheBannerAndPlayOpensLoading()
    {
        Scene(0);
        Do("wait 2.1");
        Assert.True(Logged("TsAdsManager.showBanner"));
        Assert.NotNull(Find("bag1(Clone)"));
        Do("click btnPlay");
        Assert.True(Playing("letsplay"));
        Assert.False(Find("btnPlay").GetComponent<Button>().interactable);
        Do("wait 1");
        Assert.NotNull(Find("fillBar"));
    }

    [Fact]
    public void EscapeOpensTheExitPopupAndThePolicyOpensAndCloses()
    {
        Scene(0);
        Do("key Escape");
        Assert.NotNull(Find("exitPopup"));
        Assert.Null(Find("btnPlay"));
        Do(Tap("btnNo"));
        Assert.Null(Find("exitPopup"));
        Assert.NotNull(Find("btnPlay"));
        Do("click policyBtn");
        Assert.NotNull(Find("policy"));
        Do("click OK");
        Assert.Null(Find("policy"));
        Do("key Escape");
        Assert.False(Host.Do(Tap("btnYes")));
    }

    [Fact]
    public void LoadingFillsTheBarThenShowsTheInterstitialAndOpensTheMap()
    {
        Scene(10);
        Do("wait 3");
        Assert.Equal(3f, Find("fillBar").GetComponent<SpriteRenderer>().size.x, 1);
        Do("wait 3.5");
        Assert.False(Logged("TsAdsManager.showfb"));
        Do("wait 0.2");
        Assert.True(Logged("TsAdsManager.showfb"));
        Assert.NotNull(Find("passport"));
    }

    [Fact]
    public void MusicLivesOnThroughLoadsAndPlaysOnce()
    {
        Scene(0);
        Do("wait 0.1");
        var music = Find("bgSound");
        Assert.True(Playing("bgSound"));
        Do("click btnPlay", "wait 8");
        Assert.NotNull(Find("passport"));
        Assert.Same(music, Find("bgSound"));
        Do(Tap("btnBack"), "wait 0.1");
        Assert.NotNull(Find("btnPlay"));
        Assert.Single(Engine.Scene, g => g.name == "bgSound");
        Assert.Same(music, Find("bgSound"));
        Assert.True(Playing("bgSound"));
    }

    [Fact]
    public void BlinkSwitchesTheSpriteAndTheMeshBetweenTransparentAndOpaque()
    {
        Scene(0);
        var sprite = Find("sparkle").GetComponent<SpriteRenderer>();
        var mesh = Find("plane mesh").GetComponent<Anima2D.SpriteMeshInstance>();
        var seen = new System.Collections.Generic.HashSet<string>();
        for (int i = 0; i < 300; i++)
        {
            Host.Frame();
            seen.Add("sprite " + sprite.color.a);
            seen.Add("mesh " + mesh.color.a);
        }
        Assert.Equal(new[] { "mesh 0", "mesh 1", "sprite 0", "sprite 1" }, seen.OrderBy(s => s));
    }
}

public class LevelMapTests : Play
{
    [Fact]
    public void ALockedStageDoesNothingAndBackOpensTheMenu()
    {
        Scene(1);
        Do(Tap("securityChecking"));
        Assert.False(Logged("Selection"));
        Assert.NotNull(Find("lockSecurity"));
        Do(Tap("btnBack"), "wait 0.1");
        Assert.NotNull(Find("btnPlay"));
    }

    [Fact]
    public void LaterKeysUnlockEarlierStagesAndEachOpenStageLoadsItsScene()
    {
        Scene(1);
        PlayerPrefs.SetInt("Level 3", 1);
        Do("wait 0.1");
        Assert.Null(Find("lockSecurity"));
        Assert.Null(Find("lockHanger"));
        Assert.NotNull(Find("lockInterior"));
        var stages = new[] { ("passport", "CharacterManager"), ("securityChecking", "Red bin"), ("hangerClean", "Plane"), ("planeInterior", "myPlane"), ("bagsReceiving", "Squirel") };
        foreach (var (stage, shown) in stages)
        {
            Scene(1);
            PlayerPrefs.SetInt("Level 5", 1);
            Do("wait 0.1");
            var box = Find("box").GetComponent<SpriteRenderer>();
            var sprite = Find(stage).GetComponent<SpriteRenderer>().sprite;
            Do(Tap(stage));
            Assert.Same(sprite, box.sprite);
            Assert.True(Logged("TsAdsManager.hideBanner"));
            Assert.NotNull(Find(shown));
        }
    }
}

public class PassportDeskTests : Play
{
    static void Type(string keys)
    {
        foreach (char c in keys) Do(Tap(c == '<' ? "Backspace" : c == '>' ? "Enter" : c.ToString()));
    }

    [Fact]
    public void FourTravellersArePassedThroughToLevel2()
    {
        Scene(2);
        Do("wait 24");
        foreach (var name in new[] { "JERRY", "BOB", "JIMMY", "CHERRY" })
        {
            Assert.NotNull(Find("card " + name));
            Assert.NotNull(Find("keyboard"));
            Type(name + ">");
            Assert.Null(Find("keyboard"));
            Do(Tap("cash"));
            Assert.True(Playing("task"));
            Do("wait 24");
        }
        Assert.Equal(1, PlayerPrefs.GetInt("Level 2"));
        Assert.Equal(4.14f, At("Right").x, 2);
        NoErrors();
        Do("click Right", "wait 0.1");
        Assert.NotNull(Find("passport"));
    }

    [Fact]
    public void AWrongNameTurnsRedAndStaysAndBackspaceTakesALetterOff()
    {
        Scene(2);
        Do("wait 7");
        var typed = Find("ticket").GetComponent<Text>();
        Type("JERY>");
        Assert.Equal("JERY", typed.text);
        Assert.Equal(Color.red, typed.color);
        Assert.Null(Find("cash"));
        Type("<");
        Assert.Equal("JER", typed.text);
        Type("RY>");
        Assert.NotNull(Find("cash"));
        Assert.Equal("", typed.text);
    }
}

public class SecurityCheckTests : Play
{
    [Fact]
    public void ARightDropScoresAndAWrongDropFromZeroLeavesZero()
    {
        Scene(3);
        Do("wait 7.2");
        Assert.Null(Find("txt"));
        var bag = Newest<bagSortingDrag>();
        Assert.Equal("Red", bag.tag);
        DragTo(bag, At("Green bin"));
        Assert.Equal(0, BagSorting.score);
        Assert.True(Playing("wrong-button"));
        Do("wait 2");
        bag = Newest<bagSortingDrag>();
        Assert.Equal("Green", bag.tag);
        DragTo(bag, At("Green bin"));
        Assert.Equal(1, BagSorting.score);
        Assert.True(Playing("right-sound"));
        Do("wait 1.1");
        Assert.True(bag == null);
    }

    [Fact]
    public void ADropScoresOnceWhetherItsFrameRunsNoPhysicsStepOrTwo()
    {
        Scene(3);
        Do("wait 7.2");
        var bag = Newest<bagSortingDrag>();
        DropIn(0, bag, At(bag.tag + " bin"));
        Assert.Equal(1, BagSorting.score);
        Do("wait 2");
        bag = Newest<bagSortingDrag>();
        DropIn(2, bag, At(bag.tag + " bin"));
        Assert.Equal(2, BagSorting.score);
    }

    [Fact]
    public void TwentyBagsSortedSaveLevel3AndNextOpensTheMap()
    {
        Scene(3);
        Do("wait 7");
        var unsorted = Newest<bagSortingDrag>();
        Do("wait 5.5");
        Assert.True(unsorted == null);
        for (int i = 0; i < 60 && PlayerPrefs.GetInt("Level 3") == 0; i++)
        {
            var bag = Newest<bagSortingDrag>();
            if (bag != null) DragTo(bag, At(bag.tag + " bin"));
            Do("wait 1");
        }
        Assert.Equal(1, PlayerPrefs.GetInt("Level 3"));
        Assert.Equal("20", Find("score").GetComponent<Text>().text);
        Do("wait 1");
        Assert.Equal(4.14f, At("btnNext").x, 2);
        NoErrors();
        Do("click btnNext", "wait 0.1");
        Assert.NotNull(Find("passport"));
    }
}

public class HangarTests : Play
{
    [Fact]
    public void FourRepairsSaveLevel4()
    {
        Scene(5);
        Do("wait 0.1");
        Assert.Null(Find("Rate Popup"));
        var repairs = new[] { ("btnShower", "dust", -1f, -0.5f), ("btnBuff", "Scratch", -2.5f, 1.2f), ("btnGlue", "Broken Glass", 2.5f, 1.5f), ("btnHammer", "Dent", 0.8f, 0f) };
        foreach (var (button, damage, x, y) in repairs)
        {
            Do(Tap(button), "wait 1.2", FormattableString.Invariant($"hold {x} {y} 3"), "wait 1.5");
            Assert.Null(Find(damage));
        }
        Assert.Equal(1, PlayerPrefs.GetInt("Level 4"));
        Assert.Equal(4.14f, At("btnNext").x, 2);
        NoErrors();
        Do("click btnNext", "wait 0.1");
        Assert.NotNull(Find("passport"));
    }

    [Fact]
    public void TheRatePopupShowsOnlineUntilRated()
    {
        Scene(5, online: true);
        Do("wait 0.1");
        Assert.NotNull(Find("Rate Popup"));
        Assert.False(Find("btnShower").GetComponent<BoxCollider2D>().enabled);
        Do(Tap("Later"));
        Assert.Null(Find("Rate Popup"));
        Assert.True(Find("btnShower").GetComponent<BoxCollider2D>().enabled);
        Application.LoadLevel(5);
        Do("wait 0.1");
        Do(Tap("Rate"));
        Assert.True(Logged("TsAdsManager.RateUs"));
        Assert.Null(Find("Rate Popup"));
        Application.LoadLevel(5);
        Do("wait 0.1");
        Assert.Null(Find("Rate Popup"));
        Assert.True(Find("btnShower").GetComponent<BoxCollider2D>().enabled);
    }
}

public class FlightTests : Play
{
    [Fact]
    public void SteeringStopsAtBothLimits()
    {
        Scene(8);
        Do(Hold("btnUp", 1));
        Assert.Equal(2.75f, Find("myPlane").transform.localPosition.y);
        Do(Hold("btnDown", 3));
        Assert.Equal(-1.94f, Find("myPlane").transform.localPosition.y);
    }

    [Fact]
    public void ACrashShowsReplayAndReplayReloadsTheFlight()
    {
        Scene(8);
        for (int i = 0; i < 120 && Find("ReplayButton") == null; i++) Do("wait 0.5");
        Assert.True(Find("exp").GetComponent<ParticleSystem>().isPlaying);
        Assert.Null(Find("myPlane"));
        Assert.False(Find("btnUp").GetComponent<BoxCollider2D>().enabled);
        Do("click ReplayButton", "wait 0.1");
        Assert.NotNull(Find("myPlane"));
        Assert.Null(Find("ReplayButton"));
    }

    [Fact]
    public void AFullBarLandsThePlaneSavesLevel5AndOpensTheMap()
    {
        Scene(6);
        Find("bar").GetComponent<SpriteRenderer>().size = new Vector2(3.15f, 0.3f);
        Do("wait 4");
        Assert.Equal(3.2f, Find("bar").GetComponent<SpriteRenderer>().size.x);
        Assert.Equal(1, PlayerPrefs.GetInt("Level 5"));
        Assert.NotNull(Find("bg").GetComponent<bgScroll>());
        Do("wait 10");
        NoErrors();
        Assert.NotNull(Find("passport"));
    }
}

public class BaggageClaimTests : Play
{
    static Character Queue => Camera.main.GetComponent<BagsReceiving>().character;

    /// <summary>A bag on the belt whose sprite is the one that the customer at the counter wants, or not.</summary>
    static GameObject BagOnBelt(bool wanted)
    {
        var want = Queue.orderBox[Queue.count].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
        return Engine.Scene.FirstOrDefault(g => g.GetComponent<BagDrag>() != null && g.transform.position.x > -6 && g.transform.position.x < 2
            && (g.GetComponent<SpriteRenderer>().sprite == want) == wanted);
    }

    [Fact]
    public void FourCustomersServedBringHomeAndMenu()
    {
        Scene(9);
        for (int i = 0; i < 400 && Queue.count < 4; i++)
        {
            var customer = Queue.count < 4 ? Queue.characters[Queue.count] : null;
            var bag = customer != null && customer.GetComponent<BoxCollider2D>().enabled ? BagOnBelt(true) : null;
            if (bag != null)
            {
                DragTo(bag, customer.transform.position);
                Assert.True(Playing("task"));
            }
            Do("wait 0.25");
        }
        Assert.Equal(4, Queue.count);
        Do("wait 2.1");
        Assert.Equal(2.84f, At("btnhome").x, 2);
        Assert.Equal(2.84f, At("btnMenu").x, 2);
        NoErrors();
        Do(Tap("btnMenu"), "wait 0.1");
        Assert.NotNull(Find("passport"));
    }

    [Fact]
    public void AWrongBagIsThrownAwayAndTheCustomerKeepsWaiting()
    {
        Scene(9);
        Do("wait 5.2");
        var bag = BagOnBelt(false);
        DragTo(bag, At("Squirel"));
        Assert.True(bag == null);
        Assert.Equal(0, Queue.count);
        Assert.True(Find("Squirel").GetComponent<BoxCollider2D>().enabled);
        Assert.NotNull(Find("order"));
    }

    [Fact]
    public void ADropInAFrameWithNoPhysicsStepIsStillTaken()
    {
        Scene(9);
        Do("wait 5.2");
        var bag = BagOnBelt(true);
        DropIn(0, bag, At("Squirel"));
        Assert.True(bag == null);
        Assert.False(Find("Squirel").GetComponent<BoxCollider2D>().enabled);
        Assert.True(Playing("task"));
    }
}

public class AdFetchTests : Play
{
    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public void TheAdServerStandInFillsTextureLinkAndStatus()
    {
        var folder = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(folder, "stubs", "ad-server"))) folder = Path.GetDirectoryName(folder);
        folder = Path.Combine(folder, "stubs", "ad-server");
        int port = FreePort();
        var server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        new Thread(() =>
        {
            while (server.IsListening)
            {
                try
                {
                    var request = server.GetContext();
                    var file = Path.Combine(folder, request.Request.Url.AbsolutePath.TrimStart('/'));
                    if (File.Exists(file)) request.Response.OutputStream.Write(File.ReadAllBytes(file));
                    else request.Response.StatusCode = 404;
                    request.Response.Close();
                }
                catch (HttpListenerException) { }
            }
        }) { IsBackground = true }.Start();
        try
        {
            Host.adServer = "http://127.0.0.1:" + port;
            Scene(0, online: true);
            Do("wait 0.1");
        }
        finally { server.Stop(); }
        Assert.Equal((2, 3), (GameManager.Instance.texture.width, GameManager.Instance.texture.height));
        Assert.Equal(File.ReadAllText(Path.Combine(folder, "unity-ads/api/getAdPs")), GameManager.Instance.link);
        Assert.Equal("yes", GameManager.Instance.boolyesno);
        Assert.True(Logged("Analytics.LogEvent: Image is Loaded, Image is Loaded, 1"));
        NoErrors();
    }

    [Fact]
    public void WithNoServerTheErrorIsLoggedAndTheFieldsStay()
    {
        var texture = new Texture2D(4, 4, TextureFormat.DXT1, false);
        GameManager.Instance.texture = texture;
        GameManager.Instance.link = "before";
        GameManager.Instance.boolyesno = "before";
        Host.adServer = "http://127.0.0.1:" + FreePort();
        Scene(0, online: true);
        Do("wait 0.1");
        Assert.Contains("Connection refused", Debug.log);
        Assert.False(Logged("Analytics.LogEvent: Image is Loaded, Image is Loaded, 1"));
        Assert.Same(texture, GameManager.Instance.texture);
        Assert.Equal(("before", "before"), (GameManager.Instance.link, GameManager.Instance.boolyesno));
    }
}
