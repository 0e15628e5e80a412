// The level "Mermaid_Sim2" (build index 2): just the objects, tags, names, children and fields the
// scripts look up, laid out in clusters far enough apart that the mermaid's detection sphere (150,
// the radius NPCManager names) meets one place at a time. Everything swims at depth y = 100, below
// the surface (230).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// Static builder with no state of its own. Register only hands the Scene method to the host as
    /// a callback, and each run of Scene makes a fresh set of GameObjects, because Build.Obj always
    /// calls new GameObject.
    /// </summary>
    public static class Level
    {
        /// <summary>
        /// Name and BuildIndex are read only by Register, which passes them together to
        /// Host.RegisterScene.
        /// </summary>
        public const string Name = "Mermaid_Sim2";
        public const int BuildIndex = 2;

        public static void Register()
        {
            Host.RegisterScene(Name, BuildIndex, Scene);
            // The level's Resources prefabs are registered in the same call as the scene, so
            // registering the level always brings its prefabs along.
            LevelPrefabs.Register();
        }

        /// <summary>
        /// The helper builders run before the Manager object is made, because their return values
        /// (the buttons, the areas parent, the quest dolphin and the collectible arrays) must
        /// already exist when the Manager's component initialisers assign them.
        /// </summary>
        static void Scene()
        {
            Obj("InitializeMermaidData").Add<InitializeMermaidData>();
            // The tag and the name are the same string; (0, 100, 0) puts it at the swim depth,
            // straight under the origin.
            Obj("DefaultPosition", null, "DefaultPosition", 0, 100, 0);
            Obj("Joystick", null, "Joystick").Add<EasyMobileJoystick>();
            Obj("TouchJoystick").Add<JoyStickInsantiate>();

            // The camera starts 2 above and 6 behind DefaultPosition. That matches the EmptyBody
            // offset (0, 2, -6) inside the mermaid prefab.
            GameObject camera = Obj("Main Camera", null, "MainCamera", 0, 102, -6);
            camera.Add<Camera>();
            // ChallengeManager plays the first particle system it finds on the camera on success.
            camera.Particles(false, 2f, 1f, false);
            camera.Add<SmoothFollow>();
            // This 230 and the surface named in the header are separate literals; change both
            // together.
            camera.Add<UnderWater>(u => u.underwaterLevel = 230);
            camera.Add<OcclusionController>();
            // Child of the camera, so the bubbles move with it: looping, 5 s duration, 2 s
            // lifetime, and not started on awake.
            Obj("Bubbles", camera).Particles(true, 5f, 2f, false);

            // Hud returns its buttons in a fixed order: spell, up, down, attack, pause. The
            // PauseResume initialiser below reads them by index 0 to 4, so reordering that array
            // swaps the fields.
            GameObject[] buttons = Hud();
            Arrow();
            GameObject areas = ChallengeAreas();
            Tutorial();
            Items();
            QuestGivers();
            // QuestDolphin hands back the dolphin already deactivated. Keeping the reference here
            // is how ObjectsResetManager gets it.
            GameObject questDolphin = QuestDolphin();
            Home();
            Sea();
            // The keys must match the four lookups in the CollectibleSpawnManager initialiser. A
            // missing key there throws KeyNotFoundException while the scene is being built.
            Dictionary<string, GameObject[]> collectibles = Collectibles();

            GameObject manager = Obj("Manager", null, "Manager");
            // Build.Add runs the lambda right after AddComponent. On an active object Unity has
            // already called Awake by then, but not Start, so these fields are set before Start
            // and after Awake.
            manager.Add<PauseResume>(p =>
            {
                p.btn_spell = buttons[0];
                p.btn_up = buttons[1];
                p.btn_down = buttons[2];
                p.btn_attack = buttons[3];
                p.btn_pause = buttons[4];
            });
            manager.Add<CameraPositionController>();
            manager.Add<SpawnManager>();
            manager.Add<ObjectsResetManager>(o => o.questDolphin = questDolphin);
            manager.Add<NPCManager>();
            // This is the parent "ChallengeAreas" object holding all six areas, not a single area.
            manager.Add<ChallengeManager>(c => c.challengeAreas = areas);
            manager.Add<CollectibleSpawnManager>(c =>
            {
                c.coinsBronze = collectibles["BronzeCoin"];
                c.coinsGold = collectibles["GoldCoin"];
                c.coinsPlatinum = collectibles["PlatinumCoin"];
                c.gems = collectibles["Gem"];
            });
        }

        // The HUD with its EventHandler; returns the control buttons PauseResume switches.
        static GameObject[] Hud()
        {
            GameObject hud = Obj("Hud", null, "Hud");
            // Group sets only alpha, so these panels start invisible while CanvasGroup's defaults
            // leave them interactable and blocking raycasts.
            CanvasGroup triggerPanel = Group("TriggerButtonPanel", hud, null, 0f);
            // The button is a child of its panel, so the panel's alpha also applies to the button.
            GameObject trigger = Button("TriggerButton", triggerPanel.gameObject);
            CanvasGroup healthPanel = Group("PlayerHealthPanel", hud, null, 0f);
            Image healthBar = Obj("PlayerHealthBar", healthPanel.gameObject).Add<Image>();
            CanvasGroup enemyPanel = Group("EnemyHealthPanel", hud, null, 0f);
            Image enemyBar = Obj("EnemyHealthBar", enemyPanel.gameObject).Add<Image>();
            Text fire = Label("FireSpellCounter", hud);
            Text thunder = Label("ThunderSpellCounter", hud);
            CanvasGroup tutorialPanel = Group("TutorialPanel", hud, null, 0f);
            Text tutorialText = Label("TutorialDescription", tutorialPanel.gameObject);
            CanvasGroup bloody = Group("BloodyScreen", hud, null, 0f);
            // Tagged like its name; the lbl_TimeHUD label beneath it is likewise tagged with its
            // own name.
            CanvasGroup time = Group("bg_Time", hud, "bg_Time", 0f);
            Label("lbl_TimeHUD", time.gameObject, "lbl_TimeHUD");
            Label("FPS", hud).gameObject.Add<CSharpFPS>();
            // This order is the contract with the indices used for PauseResume in Scene.
            GameObject[] buttons = { Button("btn_spell", hud), Button("btn_up", hud), Button("btn_down", hud), Button("btn_attack", hud), Button("btn_pause", hud) };
            hud.Add<EventHandler>(e =>
            {
                e.triggerButtonPanel = triggerPanel;
                // The field gets the Image that Build.Button added, not its Button component.
                e.triggerButton = trigger.GetComponent<Image>();
                e.playerHealthPanel = healthPanel;
                e.playerHealthBar = healthBar;
                e.enemyHealthPanel = enemyPanel;
                e.enemyHealthBar = enemyBar;
                e.fireSpellCounter = fire;
                e.thunderSpellCounter = thunder;
                e.tutorialChallengePanel = tutorialPanel;
                e.tutorialDescription = tutorialText;
                e.bloodyScreen = bloody;
            });
            return buttons;
        }

        // The hint arrow carries the direction script; its first child carries the mesh.
        static void Arrow()
        {
            // The arrow floats at y = 105, 5 above the swim depth.
            GameObject arrow = Obj("AlignedArrow", null, "AlignedArrow", 0, 105, 0);
            // The child is made before the script is added, so it already exists when
            // ArrowDirectionController's Awake runs.
            Obj("Arrow", arrow).Add<MeshRenderer>();
            arrow.Add<ArrowDirectionController>();
        }

        static GameObject ChallengeAreas()
        {
            GameObject areas = Obj("ChallengeAreas");
            // The names skip 6 to 8, so "ChallengeArea9" is the sixth entry, at index 5.
            string[] names = { "ChallengeArea1", "ChallengeArea2", "ChallengeArea3", "ChallengeArea4", "ChallengeArea5", "ChallengeArea9" };
            for (int i = 0; i < names.Length; i++)
            {
                // All areas sit at x = -300 with z = i * 200, giving z = 0, 200, 400, 600, 800
                // and, for ChallengeArea9, 1000.
                GameObject area = Obj(names[i], areas, null, -300, 100, i * 200);
                // Sphere defaults to a trigger, so each area is an 8-unit trigger.
                area.Sphere(8f);
                area.Mesh();
                area.Add<ChallengeAreasController>();
            }
            return areas;
        }

        // Markers for tutorial steps 0, 1, 2 and 4 (step 3 is an attack), ahead of the spawn.
        static void Tutorial()
        {
            GameObject tutorial = Obj("TutorialArea", null, "TutorialArea");
            // The step names are strings and become the marker objects' names; "3" is absent.
            string[] steps = { "0", "1", "2", "4" };
            for (int i = 0; i < steps.Length; i++)
            {
                // z = 30 * (i + 1) gives 30, 60, 90 and 120, so step "4" stands at z = 120 on the
                // same line as DefaultPosition.
                GameObject step = Obj(steps[i], tutorial, null, 0, 100, 30 * (i + 1));
                // The marker's renderer starts disabled; only the 4-unit trigger and the
                // controller are live.
                step.Mesh("Marker", false);
                step.Sphere(4f);
                step.Add<TutorialAreaController>();
            }
        }

        // Items to pick (GoAndGetItemsController), one row per challenge area, named by their ids,
        // and the items a character asks for (AskItemController).
        static void Items()
        {
            // Five rows holding 4, 4, 3, 4 and 3 items, 18 in all. Each name is the item's id.
            string[][] rows =
            {
                new[] { "25", "225", "210", "525" },
                new[] { "150", "100", "435", "300" },
                new[] { "725", "625", "9" },
                new[] { "235", "430", "40", "200" },
                new[] { "2000", "2010", "2020" },
            };
            for (int row = 0; row < rows.Length; row++)
                for (int i = 0; i < rows[row].Length; i++)
                {
                    // Row r sits at z = 200 * r, the same z as challenge area r, and item i sits
                    // at x = -400 - 40 * i. For example, "9" (row 2, i = 2) lands at (-480, 100,
                    // 400).
                    GameObject item = Obj(rows[row][i], null, null, -400 - 40 * i, 100, 200 * row);
                    item.Mesh();
                    item.Sphere(2f);
                    item.Add<GoAndGetItemsController>();
                }

            // Four rows of 3, 3, 3 and 2, 11 items in all.
            string[][] asked =
            {
                new[] { "DolphinFood", "HerbJuice", "GoldenKey" },
                new[] { "Fruits", "RoastedCrab", "OctopusFood" },
                new[] { "Protein", "GoldBiscuit", "TurtleMedicine" },
                new[] { "MagicBook", "Scriptures" },
            };
            for (int row = 0; row < asked.Length; row++)
                for (int i = 0; i < asked[row].Length; i++)
                {
                    // Row r lies at x = 250 + 250 * r, the x of the Dolphin, Octopus, Turtle and
                    // RedSeaDragon in turn, and 80 nearer than their z = 600. For example,
                    // "Scriptures" (row 3, i = 1) lands at (1040, 100, 520).
                    GameObject item = Obj(asked[row][i], null, null, 250 + 250 * row + 40 * i, 100, 520);
                    item.Mesh();
                    item.Sphere(2f);
                    item.Add<AskItemController>();
                }
        }

        /// <summary>
        /// The indicator is a child 4 above the character. Its mesh is a further "Model" child
        /// beneath it.
        /// </summary>
        static void Indicator(GameObject npc)
        {
            GameObject mark = Obj("QuestIndicator", npc, null, 0, 4, 0);
            mark.Mesh();
            mark.Add<ExclamationMarkController>();
        }

        // The characters that give challenges; each has its quest indicator at the child index its
        // script reads.
        static void QuestGivers()
        {
            // Creature already gives child 0, "Body". With "Head" next, the boy's QuestIndicator
            // becomes child 2.
            GameObject boy = Creature("Boy", null, "Boy", 0, 100, 600, 3f);
            Obj("Head", boy);
            Indicator(boy);
            boy.Add<BoyController>();

            GameObject dolphin = Creature("Dolphin", null, "Dolphin", 250, 100, 600, 3f);
            Obj("Fin", dolphin);
            Indicator(dolphin);
            // Five unparented waypoints at x = 250, z = 650, 710, 770, 830 and 890, starting 50
            // past the dolphin.
            var waypoints = new Transform[5];
            for (int i = 0; i < waypoints.Length; i++)
            {
                GameObject point = Obj("RaceWaypoint" + i, null, null, 250, 100, 650 + 60 * i);
                point.Mesh("Marker", false);
                waypoints[i] = point.transform;
            }
            // The array is assigned after DolphinChallengeController's Awake, as with every Add
            // initialiser.
            dolphin.Add<DolphinChallengeController>(d => d.dolphinWayPoints = waypoints);

            GameObject octopus = Creature("Octopus", null, "Octopus", 500, 100, 600, 3f);
            // Body is child 0 and the tentacles are children 1 to 7, so the octopus's
            // QuestIndicator lands at child 8, not 2 as for the others.
            for (int i = 1; i <= 7; i++) Obj("Tentacle" + i, octopus);
            Indicator(octopus);
            octopus.Add<OctopusController>();

            GameObject turtle = Creature("Turtle", null, "Turtle", 750, 100, 600, 3f);
            Obj("Shell", turtle);
            Indicator(turtle);
            turtle.Add<TurtleController>();

            GameObject dragon = Creature("RedSeaDragon", null, "RedSeaDragon", 1000, 100, 600, 3f);
            Obj("Head", dragon);
            Indicator(dragon);
            dragon.Add<SeaDragonController>();

            // Not a Creature, so the giver has no Animator or Rigidbody, only a mesh, a 3-unit
            // trigger and its script.
            GameObject giver = Obj("SeahorseGiver", null, null, 1250, 100, 600);
            giver.Mesh();
            giver.Sphere(3f);
            giver.Add<SeahorseChallengeGiveController>();

            // Area 4: the sinking boat, its mark and the boy on it.
            GameObject boat = Obj("500", null, null, 0, 100, 900);
            boat.Mesh();
            // TranslateObject starts disabled, so the boat stays put until something enables the
            // component.
            boat.Add<TranslateObject>(t => t.enabled = false);
            // The mark floats 4 above the boat and carries two scripts on the same object.
            GameObject mark = Obj("SinkBoatExclamationMark", null, "SinkBoatExclamationMark", 0, 104, 900);
            mark.Mesh();
            mark.Sphere(3f);
            mark.Add<SinkBoatExclamationMarkController>();
            mark.Add<ExclamationMarkController>();
            Obj("SinkingBoy", null, "SinkingBoy", 0, 102, 905).Mesh();

            // Area 10: once she finds the cave, the seahorse outside swims to its target inside.
            GameObject cave = Obj("SeaHorseCave", null, null, -900, 100, 600);
            // The Light uses Unity's default settings; only the 10-unit trigger and the script are
            // configured.
            cave.Add<Light>();
            cave.Sphere(10f);
            cave.Add<SeaHorseCaveEscapeController>();
            // The seahorse starts 40 past the cave on z. SeaHorseTarget below sits exactly at the
            // cave's own position.
            GameObject seahorse = Obj("CaveBlueSeaHorse", null, null, -900, 100, 640);
            seahorse.Mesh();
            seahorse.Sphere(1f);
            Obj("SeaHorseTarget", null, null, -900, 100, 600);
        }

        // Area 5's last challenge: a dolphin that shows up, follows the mermaid and must reach the
        // target.
        static GameObject QuestDolphin()
        {
            // A null tag leaves the object Untagged, because Obj sets the tag only when one is
            // given.
            GameObject dolphin = Creature("QuestDolphin", null, null, 300, 100, 300);
            dolphin.Add<DolphinController>();
            // Deactivated after the controller was added, so its Awake has already run, while
            // Start waits until the dolphin is activated.
            dolphin.SetActive(false);
            // The target is a 5-unit trigger 100 further along z than the dolphin's start.
            Obj("QuestDolphinTarget", null, null, 300, 100, 400).Sphere(5f);
            return dolphin;
        }

        // The mermaid's home with its sofa, the home spots and silhouettes of the decorations, and
        // the decorations waiting out in the sea.
        static void Home()
        {
            Obj("MermaidHome", null, "MermaidHome", 300, 100, -200).Sphere(30f);
            GameObject sofa = Obj("Sofa", null, null, 300, 100, -180);
            sofa.Mesh();
            // The seat is 1 above the sofa and yawed 180 degrees, so it faces the opposite way to
            // the sofa.
            Obj("Seat", sofa, null, 0, 1, 0).Turned(180);
            sofa.Sphere(3f);
            sofa.Add<SofaController>();

            // The two arrays are read by the same index and the loop uses props.Length, so both
            // must keep the same length and order.
            string[] props = { "Mirror", "piano", "linen_cabinet", "linen_cabinet1", "Settee", "MermaidBed" };
            string[] silhouettes = { "MirrorSilhoutte", "PianoSilhoutte", "LinenCabinetSilhoutte", "LinenCabinetSilhoutte1", "SetteeSilhoutte", "MermaidBedSilhoutte" };
            for (int i = 0; i < props.Length; i++)
            {
                // The spot carries no component, only a position: x = 280 + 10 * i along z = -215,
                // from 280 to 330.
                GameObject spot = Obj(props[i] + "Spot", null, null, 280 + 10 * i, 100, -215);
                // Each silhouette is placed exactly on its spot.
                Obj(silhouettes[i], null, null, 280 + 10 * i, 100, -215).Mesh();
                // The props wait out at x = 420 with z = -260 + 40 * i, from -260 for the mirror
                // to -60 for the bed.
                GameObject prop = Obj(props[i], null, null, 420, 100, -260 + 40 * i);
                Obj("Sparkle", prop).Particles(true);
                prop.Sphere(2f);
                // The bed is found by name, so renaming it in props drops its SleepPose and
                // BedController.
                if (props[i] == "MermaidBed")
                {
                    Obj("SleepPose", prop, null, 0, 1, 0);
                    prop.Add<BedController>(b => b.enabled = false);
                }
                // Each prop's positionInHome is the matching spot made in this same iteration.
                prop.Add<DecorationController>(d => d.positionInHome = spot.transform);
            }
        }

        // Creatures, enemies, the whale to ride and things that float, spin and break.
        static void Sea()
        {
            // The terrain is only a 10-unit trigger, 60 behind the spawn.
            Obj("Terrain", null, "Terrain", 0, 100, -60).Sphere(10f);
            Creature("StarFish", null, null, 60, 100, 60).Add<StarFishController>();

            // Near enough to the start for NPCManager to wake it, so it wanders once she is within 60.
            Creature("Shark", null, "Enemy", -120, 100, 60, 2f, false).Add<SharkController>();
            // Tagged Enemy with a solid 1.5 sphere, like the shark above.
            Creature("JellyFish", null, "Enemy", 600, 100, 150, 1.5f, false).Add<JellyFishController>();

            // These six creatures stand in a row at z = -300, 50 apart, from x = -600 to -350.
            Creature("Girl", null, null, -600, 100, -300).Add<GirlController>();
            Creature("Woman", null, null, -550, 100, -300).Add<WomanController>();
            Creature("SeaHorse", null, null, -500, 100, -300).Add<SeaHorseController>();
            Creature("TropicalFishGroup", null, null, -450, 100, -300).Add<TropicalfishController>();
            Creature("HumpbackWhale", null, null, -400, 100, -300, 6f).Add<HumpbackWhaleController>();
            Creature("AllyDolphin", null, null, -350, 100, -300).Add<DolphinController>();

            Creature("SeaShell", null, null, 600, 100, -300).Add<SeaShellController>();
            GameObject vase = Obj("Vase", null, null, 650, 100, -300);
            vase.Mesh();
            // Gravity is off; the ConstantForce component supplies whatever push it is given.
            vase.Add<Rigidbody>(r => r.useGravity = false);
            vase.Add<ConstantForce>();
            // A solid sphere, unlike the triggers used on most objects here.
            vase.Sphere(1f, false);
            vase.Add<ShatterTool>();
            vase.Add<ShatterScatterScript>();
            GameObject rock = Obj("FloatingRock", null, null, 700, 100, -300);
            rock.Mesh();
            rock.Sphere(2f);
            rock.Add<IdleTransformation>();

            // The ride whale has a 10-unit trigger and is tagged "Whale".
            GameObject whale = Creature("RideWhale", null, "Whale", 0, 100, -600, 10f);
            Obj("Seat", whale, null, 0, 3, 0);
            // The mark floats 8 above the whale, well over the seat at 3.
            GameObject mark = Obj("ExclamationMark", whale, null, 0, 8, 0);
            mark.Mesh();
            mark.Add<ExclamationMarkController>();
            // The whale loops its waypoints and a ride set off toward waypoint 0 ends at the last
            // one: the whale begins there.
            Vector3[] route = { new Vector3(0, 100, -400), new Vector3(200, 100, -400), new Vector3(200, 100, -600), new Vector3(0, 100, -600) };
            // Route: (0, -400), (200, -400), (200, -600), (0, -600). The last point equals the
            // whale's own spot, (0, 100, -600).
            var waypoints = new Transform[route.Length];
            for (int i = 0; i < route.Length; i++)
                waypoints[i] = Obj("RideWaypoint" + i, null, null, route[i].x, route[i].y, route[i].z).transform;
            whale.Add<HumpbackWhaleRideController>(w => w.rideWaypoints = waypoints);
        }

        // Placed coins and gems, all hidden until CollectibleSpawnManager shows a few.
        static Dictionary<string, GameObject[]> Collectibles()
        {
            var kinds = new Dictionary<string, GameObject[]>();
            string[] names = { "BronzeCoin", "GoldCoin", "PlatinumCoin", "Gem" };
            // Counts run parallel to names: 8 + 5 + 4 + 4 gives 21 pieces.
            int[] counts = { 8, 5, 4, 4 };
            for (int k = 0; k < names.Length; k++)
            {
                // The array is sized before filling, so each slot is written exactly once by the
                // inner loop.
                kinds[names[k]] = new GameObject[counts[k]];
                for (int i = 0; i < counts[k]; i++)
                {
                    // Each kind forms a row at z = -100 - 20 * k, with pieces 10 apart leftward.
                    // For example, "Gem (3)" lands at (-130, 100, -160).
                    GameObject c = Obj(names[k] + " (" + i + ")", null, null, -100 - 10 * i, 100, -100 - 20 * k);
                    c.Sphere(1f);
                    // The kind is chosen by string, so gems get a single "Model" mesh while coins
                    // get two mesh children.
                    if (names[k] == "Gem")
                    {
                        c.Mesh();
                        c.Add<Gem>();
                    }
                    else
                    {
                        c.Mesh("pCylinder1");
                        c.Mesh("pPlane1");
                        c.Add<Coin>();
                    }
                    kinds[names[k]][i] = c;
                }
            }
            return kinds;
        }
    }
}
