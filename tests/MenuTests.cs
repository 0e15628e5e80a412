/*
 * Drives the menu scene through its button handlers the way a player would, then runs frames so
 * the changes take effect. Menu builds a fresh save, applies and saves any optional setup, and
 * loads the scene, so the menus start from those saved values. The tests cover mermaid selection
 * with the arrows, the camera and the lock overlay, and outfit toggles that must survive a reload.
 * They also cover store packages, which credit only when Billing is set to answer true, and remove
 * ads. Menus and buttons are found by tag and child name on each use.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        // The menu scene on a fresh save (with what saved sets up), after its first frames.
        static void Menu(System.Action saved = null)
        {
            // The setup runs after Fresh so its values land in the fresh UserPrefs. Save writes
            // them before the scene loads, so the scene reads them at start.
            Play.Fresh();
            if (saved != null)
            {
                saved();
                UserPrefs.Save();
            }
            Host.LoadScene("MenuScene");
            // Two frames let the scene's objects finish setting themselves up before any lookup.
            Host.RunFrames(2);
        }

        // The main menu's play, handled by OnClickHandlerScript (SubMenusListener).
        static void MainPlay()
        {
            GameObject play = GameObject.FindWithTag("MainMenu").transform.Find("btn_Play").gameObject;
            play.GetComponent<OnClickHandlerScript>().OnClick(play);
            // Two frames for the main menu to give way to the selection menu.
            Host.RunFrames(2);
        }

        static void Select(string name)
        {
            // Each selection menu button carries a PlayerSelectionListener; the child name picks
            // which button is pressed.
            GameObject.FindWithTag("PlayerSelectionMenu").transform.Find(name).GetComponent<PlayerSelectionListener>().BtnOnClick();
            Host.RunFrames(2);
        }

        static PlayerSelectionArrowHandler Arrows
        {
            get { return GameObject.Find("ArrowHandler").GetComponent<PlayerSelectionArrowHandler>(); }
        }

        /// <summary>
        /// 1 when the chosen mermaid is locked and the lock overlay shows, 0 when it is hidden.
        /// </summary>
        static float LockAlpha { get { return GameObject.FindWithTag("lock_SelectionMenu").GetComponent<CanvasGroup>().alpha; } }

        // Main menu, mermaid selection with the arrows, the lock and the coins, back, and play
        // into the level.
        [Fact]
        public void MenusSelectAMermaidAndStartTheLevel()
        {
            // 340 coins saved before the scene loads must appear on the selection menu's coin
            // label.
            Menu(() => UserPrefs.totalCoins = 340);
            Assert.NotNull(GameObject.FindWithTag("MainMenu"));
            MainPlay();
            Assert.Null(GameObject.FindWithTag("MainMenu"));
            Assert.Equal("340", GameObject.FindWithTag("lbl_CoinsSelectionMenu").GetComponent<Text>().text);
            // The first mermaid is unlocked on a fresh save, so no lock shows.
            Assert.Equal(0f, LockAlpha);

            Arrows.NextOnCLick();
            // 5.1 seconds covers the camera's move to the next spot.
            Host.RunSeconds(5.1f);
            Transform camera = Camera.main.transform;
            Assert.Equal(1, UserPrefs.playerID);
            Assert.Equal(Play.Find("pos2").transform.position, camera.position);
            // Still facing the mermaid in front of the spot.
            Assert.True(Vector3.Dot(camera.forward, (Play.Find("Mermaid2").transform.position - camera.position).normalized) > 0.9f);
            // On a fresh save only the first of the three mermaids is unlocked, so the second
            // shows the lock.
            Assert.Equal(1f, LockAlpha);

            Arrows.PreviousOnCLick();
            Host.RunSeconds(5.1f);
            Assert.Equal(0, UserPrefs.playerID);
            Assert.Equal(Play.Find("pos1").transform.position, camera.position);
            Assert.Equal(0f, LockAlpha);

            // Back, then Play twice: the main menu's Play reopens selection, and the selection's
            // Play loads the level.
            Select("btn_Back");
            Assert.Null(GameObject.FindWithTag("PlayerSelectionMenu"));
            MainPlay();
            Select("btn_Play");
            Assert.Equal(Example.Level.Name, Application.loadedLevelName);
            Assert.NotNull(Play.Mermaid);
            Play.NoErrors();
        }

        // Back while the camera is on its way to the second mermaid, then Play: the screen starts
        // at the first mermaid, the camera as well as the choice.
        [Fact]
        public void ComingBackToTheSelectionShowsTheFirstMermaid()
        {
            Menu();
            MainPlay();
            Arrows.NextOnCLick();
            // Back is pressed 2 seconds into a roughly 5 second camera move.
            Host.RunSeconds(2f);
            Select("btn_Back");
            MainPlay();
            Host.RunSeconds(3.5f);
            // After reopening, both the choice and the camera are back at the first mermaid, so
            // the interrupted move does not carry on.
            Assert.Equal(0, UserPrefs.playerID);
            Assert.Equal(Play.Find("pos1").transform.position, Camera.main.transform.position);
            Select("btn_Play");
            // The body material's name shows which mermaid the level started with.
            Assert.Equal("Mermaid1", Play.Mermaid.transform.Find("Body").GetComponent<SkinnedMeshRenderer>().material.name);
            Play.NoErrors();
        }

        // The arrows stop at the third mermaid; Play is refused for a locked one and starts an
        // unlocked one, who wears her own material.
        [Fact]
        public void PlayOnlyForAnUnlockedMermaid()
        {
            Menu(() => UserPrefs.playerUnlockArray = new[] { true, true, false });
            MainPlay();
            // At the first mermaid the previous arrow is disabled.
            Assert.False(Arrows.preArrow.GetComponent<Button>().interactable);
            Arrows.NextOnCLick();
            // Two clicks without waiting both count, so the choice ends at index 2.
            Arrows.NextOnCLick();
            Host.RunSeconds(5.1f);
            Assert.Equal(2, UserPrefs.playerID);
            Assert.Equal(Play.Find("pos3").transform.position, Camera.main.transform.position);
            // At the last mermaid the next arrow is disabled.
            Assert.False(Arrows.nextArrow.GetComponent<Button>().interactable);
            Assert.Equal(1f, LockAlpha);
            // Play on the locked third mermaid leaves the menu scene and selection menu in place.
            Select("btn_Play");
            Assert.Equal("MenuScene", Application.loadedLevelName);
            Assert.NotNull(GameObject.FindWithTag("PlayerSelectionMenu"));

            Arrows.PreviousOnCLick();
            Host.Frame();
            // One frame is enough for the lock to hide on the unlocked second mermaid.
            Assert.Equal(0f, LockAlpha);
            Select("btn_Play");
            Assert.Equal(Example.Level.Name, Application.loadedLevelName);
            Assert.Equal("Mermaid2", Play.Mermaid.transform.Find("Body").GetComponent<SkinnedMeshRenderer>().material.name);
            Play.NoErrors();
        }

        /// <summary>
        /// True only when the path holds at least one MeshRenderer and every one is enabled; a path
        /// with no meshes counts as not shown, so an empty match cannot pass.
        /// </summary>
        static bool Shown(Transform model, string path)
        {
            MeshRenderer[] meshes = model.Find(path).GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer r in meshes)
                if (!r.enabled) return false;
            return meshes.Length > 0;
        }

        /// <summary>
        /// Fetches the toggle controller of type T from the named child of the selection menu.
        /// </summary>
        static T Toggle<T>(string name) where T : Component
        {
            return GameObject.FindWithTag("PlayerSelectionMenu").transform.Find(name).GetComponent<T>();
        }

        // The toggles dress the three mermaids and save; the models and the level's mermaid
        // show the saved outfit on start.
        [Fact]
        public void TogglesDressTheMermaidsAndTheOutfitIsShownOnStart()
        {
            Menu();
            MainPlay();
            Transform[] mermaids = { Play.Find("Mermaid1").transform, Play.Find("Mermaid2").transform, Play.Find("Mermaid3").transform };
            Toggle<HatsToggleController>("HatsToggle").onToggleClicked(2);
            // A second hat replaces the first, so Hat3 is hidden again and only Hat5 shows.
            Toggle<HatsToggleController>("HatsToggle").onToggleClicked(4);
            Toggle<GlassesToggleController>("GlassesToggle").onToggleClicked(1);
            // The asserts pair the indices with items: hat 4 shows Hat5, glasses 1 shows Glasses2,
            // hair 3 gives the Hair5 material.
            Toggle<HairToggleController>("HairToggle").onToggleClicked(3);
            Host.Frame();
            // Every model is dressed, not only the chosen one.
            foreach (Transform m in mermaids)
            {
                Assert.False(Shown(m, "Hats/Hat3"));
                Assert.True(Shown(m, "Hats/Hat5"));
                Assert.True(Shown(m, "Glasses/Glasses2"));
                Assert.Equal("Hair5", m.Find("Hair").GetComponent<MeshRenderer>().material.name);
            }
            Assert.Equal("Locked", Play.Find("lbl_Hat").GetComponent<Text>().text);

            // Loading from disk checks that the picks were saved, not only shown.
            UserPrefs.Load();
            Assert.Equal(4, UserPrefs.catData[2].currHat);
            Assert.Equal(1, UserPrefs.catData[1].currGlasses);
            Assert.Equal(3, UserPrefs.catData[0].currShoes);

            // A reload of the menu scene shows the saved outfit on the models and on both cats.
            Host.LoadScene("MenuScene");
            Host.RunFrames(2);
            Assert.True(Shown(Play.Find("Mermaid2").transform, "Hats/Hat5"));
            Assert.True(Shown(Play.Find("Mermaid2").transform, "Glasses/Glasses2"));
            Assert.Equal("Hair5", Play.Find("Mermaid3").transform.Find("Hair").GetComponent<MeshRenderer>().material.name);
            Assert.Equal("Mermaid3", Play.Find("Mermaid3").transform.Find("Body").GetComponent<SkinnedMeshRenderer>().material.name);
            // The cats wear the items on their head bones; each rig names its bones differently,
            // hence the two paths.
            Transform fluffy = Play.Find("FluffyCat").transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head");
            Assert.True(Shown(fluffy, "Hats/Hat5") && Shown(fluffy, "Glasses/Glasses2"));
            Transform normal = Play.Find("NormalCat").transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head");
            Assert.True(Shown(normal, "Hats/Hat5") && Shown(normal, "Glasses/Glasses2"));

            MainPlay();
            Select("btn_Play");
            // Half a second in the level for the mermaid to put on the saved outfit.
            Host.RunSeconds(0.5f);
            Transform mermaid = Play.Mermaid.transform;
            Assert.True(Shown(mermaid, "Hats/Hat5") && Shown(mermaid, "Glasses/Glasses2"));
            Assert.Equal("Hair5", mermaid.Find("Hair").GetComponent<MeshRenderer>().material.name);
            Play.NoErrors();
        }

        // On a fresh save with the third mermaid chosen, the first hat and glasses dress all three
        // models at once.
        [Fact]
        public void FirstOutfitPickDressesEveryMermaidWhicheverIsChosen()
        {
            Menu();
            MainPlay();
            Arrows.NextOnCLick();
            // The third mermaid is chosen before any outfit has been picked on this save.
            Arrows.NextOnCLick();
            Assert.Equal(2, UserPrefs.playerID);
            Toggle<HatsToggleController>("HatsToggle").onToggleClicked(4);
            Toggle<GlassesToggleController>("GlassesToggle").onToggleClicked(1);
            Host.Frame();
            foreach (string m in new[] { "Mermaid1", "Mermaid2", "Mermaid3" })
                Assert.True(Shown(Play.Find(m).transform, "Hats/Hat5") && Shown(Play.Find(m).transform, "Glasses/Glasses2"), m);
            Play.NoErrors();
        }

        static void Store(string name)
        {
            GameObject.FindWithTag("StoreMenu").transform.Find(name).GetComponent<StoreMenuListener>().BtnOnClick();
            Host.RunFrames(2);
        }

        static string Label(string tag) { return GameObject.FindWithTag(tag).GetComponent<Text>().text; }

        // The store from the selection menu: unpaid and paid packages, remove ads, back.
        [Fact]
        public void StoreCreditsOnlyPaidPackagesAndGoesBack()
        {
            // 100 coins and 2 gems saved before the scene loads.
            Menu(() => { UserPrefs.totalCoins = 100; UserPrefs.totalGems = 2; });
            MainPlay();
            // The store replaces the selection menu.
            Select("btn_Store");
            Assert.Null(GameObject.FindWithTag("PlayerSelectionMenu"));
            Assert.Equal("100", Label("lbl_CoinsStoreMenu"));
            Assert.Equal("2", Label("lbl_GemsStoreMenu"));

            // Play.Fresh set Billing to answer false, so this purchase credits nothing.
            Store("btn_Package2");
            Assert.Equal(100, UserPrefs.totalCoins);
            Assert.Equal("100", Label("lbl_CoinsStoreMenu"));

            Billing.SetAnswer(true);
            Store("btn_Package2");
            // With a true answer the second package adds 2500 coins and 8 gems: 100 + 2500 = 2600
            // and 2 + 8 = 10.
            Assert.Equal("2600", Label("lbl_CoinsStoreMenu"));
            Assert.Equal("10", Label("lbl_GemsStoreMenu"));
            // The credit is written to disk, not only shown.
            UserPrefs.Load();
            Assert.Equal(2600, UserPrefs.totalCoins);

            GameObject.FindWithTag("StoreMenu").transform.Find("btn_Removeads").GetComponent<StoreMenuListener>().Removeads();
            UserPrefs.Load();
            Assert.True(UserPrefs.isIgnoreAds);

            // Back returns to the selection menu in the MAINMENU state, with its coin label
            // showing the new total.
            Store("btn_Back");
            Assert.Null(GameObject.FindWithTag("StoreMenu"));
            Assert.NotNull(GameObject.FindWithTag("PlayerSelectionMenu"));
            Assert.Equal(GameManager.GameState.MAINMENU, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
            Assert.Equal("2600", Label("lbl_CoinsSelectionMenu"));

            // With ads removed, pausing in the level must not raise the shown ad count.
            int ads = AdNetwork.ShownCount;
            Select("btn_Play");
            Host.RunFrames(2);
            Play.Hud.OnPauseClick();
            Host.Frame();
            Assert.Equal(ads, AdNetwork.ShownCount);
            Play.NoErrors();
        }

        // A paid package credits exactly the coins and gems its product id names.
        [Fact]
        public void PaidPackagesCreditWhatTheirProductIdNames()
        {
            Menu();
            MainPlay();
            Select("btn_Store");
            Billing.SetAnswer(true);
            string[] packages = { "btn_Package1", "btn_Package3", "btn_Package4", "btn_Package5" };
            // Coins and gems per package, in the order of packages.
            int[,] credit = { { 2000, 0 }, { 6500, 0 }, { 0, 35 }, { 7500, 45 } };
            // Each package is checked on its own gain. From a fresh save's zero totals the sums
            // are 2000 + 6500 + 0 + 7500 = 16000 coins and 0 + 0 + 35 + 45 = 80 gems, which the
            // labels must show.
            for (int i = 0; i < packages.Length; i++)
            {
                int coins = UserPrefs.totalCoins, gems = UserPrefs.totalGems;
                Store(packages[i]);
                Assert.Equal(coins + credit[i, 0], UserPrefs.totalCoins);
                Assert.Equal(gems + credit[i, 1], UserPrefs.totalGems);
            }
            Assert.Equal("16000", Label("lbl_CoinsStoreMenu"));
            Assert.Equal("80", Label("lbl_GemsStoreMenu"));
            Play.NoErrors();
        }
    }
}
