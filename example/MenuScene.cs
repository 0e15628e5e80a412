// The menu scene (build index 0) and its Resources menus, as plain data: just the objects, tags,
// names, children and fields that the menu scripts look up. Art is a blank placeholder.
// The outfit containers come from Outfits. Relies on "Referrer" (PlayerSelectionListener loads it)
// and "Sounds/...", registered elsewhere.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class MenuScene
    {
        public static void Register()
        {
            Host.RegisterScene("MenuScene", 0, Scene);
            Host.RegisterResource("uGUIMenus/MainMenu", MainMenu);
            Host.RegisterResource("uGUIMenus/PlayerSelectionMenu", PlayerSelectionMenu);
            Host.RegisterResource("uGUIMenus/StoreMenu", StoreMenu);
        }

        static void Scene()
        {
            // First: the others read the mermaids (UserPrefs.catData) it makes.
            Build.Obj("InitializeMermaidData").Add<InitializeMermaidData>();
            Build.Obj("MenuManager").Add<MenuManager>();

            GameObject camera = Build.Obj("Main Camera", null, "MainCamera", 0, 2, -8);
            camera.Add<Camera>();
            camera.Add<PlayerSelectionCamera>();

            // The selection camera's spots, one in front of each menu mermaid.
            Build.Obj("pos1", null, null, 0, 2, -8);
            Build.Obj("pos2", null, null, 10, 2, -8);
            Build.Obj("pos3", null, null, 20, 2, -8);
            Build.Obj("pos4", null, null, 30, 2, -8);

            // Exactly three children: the toggles dress mermaid i as child i.
            GameObject menuMermaids = Build.Obj("MenuMermaids");
            CuteMermaid("Mermaid1", menuMermaids, 0, "Mermaid1");
            CuteMermaid("Mermaid2", menuMermaids, 10, "Mermaid2");
            CuteMermaid("Mermaid3", menuMermaids, 20, "Mermaid3");

            CuteMermaid("MainMenuMermaid", null, -10, "Mermaid1");

            GameObject fluffy = Build.Obj("FluffyCat", null, null, 40, 0, 0);
            GameObject fluffyHead = Bone(fluffy, "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head");
            Outfits.Hats(fluffyHead);
            Outfits.Glasses(fluffyHead);
            Shoes(Bone(fluffy, "Bip01/Bip01 Pelvis/Bip01 L Thigh/Bip01 L Calf/Bip01 L HorseLink/Bip01 L Foot/ShoesRL"), "RL");
            Shoes(Bone(fluffy, "Bip01/Bip01 Pelvis/Bip01 R Thigh/Bip01 R Calf/Bip01 R HorseLink/Bip01 R Foot/ShoesRR"), "RR");
            Shoes(Bone(fluffy, "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/ShoesFL"), "FL");
            Shoes(Bone(fluffy, "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/ShoesFR"), "FR");
            fluffy.Add<FlufflyCatOutfitController>();

            GameObject normal = Build.Obj("NormalCat", null, null, 50, 0, 0);
            GameObject normalHead = Bone(normal, "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head");
            Outfits.Hats(normalHead);
            Outfits.Glasses(normalHead);
            normal.Add<NormalCatOutfitController>();
        }

        // A menu mermaid: the cute cat outfit containers (Hats, Glasses, Hair) and a Body in its skin.
        static GameObject CuteMermaid(string name, GameObject parent, float x, string skin)
        {
            GameObject mermaid = Build.Obj(name, parent, null, x, 0, 0);
            Outfits.Body(mermaid, skin);
            Outfits.CuteCat(mermaid);
            return mermaid;
        }

        // The nested objects of a bone path "a/b/c" under root, made where missing; returns the last.
        static GameObject Bone(GameObject root, string path)
        {
            Transform bone = root.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = bone.Find(part);
                bone = next != null ? next : Build.Obj(part, bone.gameObject).transform;
            }
            return bone.gameObject;
        }

        // The five shoes of one foot (OutfitManager's shoe arrays), hidden.
        static void Shoes(GameObject container, string foot)
        {
            foreach (string shoe in new[] { "Canvas", "Clone", "Leather", "Moza", "Santa" })
                container.Mesh(shoe + foot, false);
        }

        static Object MainMenu()
        {
            GameObject menu = Build.Obj("MainMenu", null, "MainMenu");
            Build.Button("btn_Play", menu).Add<OnClickHandlerScript>();
            return menu;
        }

        static Object PlayerSelectionMenu()
        {
            GameObject menu = Build.Obj("PlayerSelectionMenu", null, "PlayerSelectionMenu");

            // First, so its Start (mermaid 0) comes before the listeners' SetStats.
            PlayerSelectionArrowHandler arrows = Build.Obj("ArrowHandler", menu).Add<PlayerSelectionArrowHandler>();
            GameObject next = Build.Button("btn_Next", menu);
            GameObject previous = Build.Button("btn_Previous", menu);

            SelectionButton("btn_Play", menu);
            GameObject back = SelectionButton("btn_Back", menu);
            SelectionButton("btn_Store", menu);
            SelectionButton("btn_Unlock", menu);
            SelectionMenuHandler handler = back.Add<SelectionMenuHandler>(h =>
            {
                h.hatLabel = Build.Label("lbl_Hat", back);
                h.glassesLabel = Build.Label("lbl_Glasses", back);
                h.hairLabel = Build.Label("lbl_Hair", back);
                h.rope = Build.Group("Rope", back);
            });
            arrows.nextArrow = next;
            arrows.preArrow = previous;
            arrows.selectionmenuhandler = handler;

            Build.Label("lbl_Coins", menu, "lbl_CoinsSelectionMenu", "0");
            Build.Label("lbl_WolfPrice", menu, "lbl_WolfPrice");
            Build.Label("lbl_WolfName", menu, "WolfName");
            Build.Label("lbl_WolfDescription", menu, "lbl_WolfDescription");
            Build.Group("img_Lock", menu, "lock_SelectionMenu");

            GameObject attackBars = Build.Obj("AttackBarPanel", menu);
            GameObject healthBars = Build.Obj("HealthBarPanel", menu);
            for (int i = 1; i <= 10; i++)
            {
                Build.Obj("WolfAttackbar_" + i, attackBars).Add<Image>();
                Build.Obj("WolfHealthbar_" + i, healthBars).Add<Image>();
            }

            Build.Obj("HatsToggle", menu).Add<HatsToggleController>();
            Build.Obj("GlassesToggle", menu).Add<GlassesToggleController>();
            Build.Obj("HairToggle", menu).Add<HairToggleController>();
            return menu;
        }

        // A selection button: its listener acts by the button's name and sets its Canvas' camera.
        static GameObject SelectionButton(string name, GameObject menu)
        {
            GameObject button = Build.Button(name, menu);
            button.Add<Canvas>();
            button.Add<PlayerSelectionListener>();
            return button;
        }

        static Object StoreMenu()
        {
            GameObject menu = Build.Obj("StoreMenu", null, "StoreMenu");
            Build.Label("lbl_Coins", menu, "lbl_CoinsStoreMenu", "0");
            Build.Label("lbl_Gems", menu, "lbl_GemsStoreMenu", "0");
            foreach (string name in new[] { "btn_Package1", "btn_Package2", "btn_Package3", "btn_Package4", "btn_Package5", "btn_Back", "btn_Removeads" })
                Build.Button(name, menu).Add<StoreMenuListener>();
            return menu;
        }
    }
}
