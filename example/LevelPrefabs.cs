// The Resources prefabs the level loads: the mermaid, effects, dialogs, the shark that comes back,
// the sprite references and the sounds. Plain data; art is a blank placeholder.
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// Each entry maps a Resources path to a factory delegate; nothing is built until the host
    /// invokes one.
    /// </summary>
    public static class LevelPrefabs
    {
        public static void Register()
        {
            Host.RegisterResource("Player/Mermaid", Mermaid);
            Host.RegisterResource("Referrer", Referrer);
            // Add returns the Image, so .gameObject is needed to hand back the object itself.
            Host.RegisterResource("Single Joystick", () => Obj("Single Joystick", null, "Single Joystick").Add<Image>().gameObject);
            // Built like the scene's shark (tag Enemy, solid radius-2 sphere), but at the origin.
            Host.RegisterResource("Enemies/Shark", () => Creature("Shark", null, "Enemy", 0, 0, 0, 2f, false).Add<SharkController>().gameObject);

            Host.RegisterResource("Effects/FireBall", () => Spell<FireBallController>("FireBall"));
            Host.RegisterResource("Effects/ThunderBall", () => Spell<ThunderBallController>("ThunderBall"));
            Host.RegisterResource("Effects/FireBallExplosion", () =>
            {
                GameObject explosion = Obj("FireBallExplosion");
                // Only the non-looping "Flames" child has particles and DestroyChildParticles; the
                // root has neither.
                Obj("Flames", explosion).Particles(false).gameObject.Add<DestroyChildParticles>();
                return explosion;
            });
            Host.RegisterResource("Effects/ThunderBallExplosion", () => Effect("ThunderBallExplosion").Add<DestroyParticles>().gameObject);
            Host.RegisterResource("Effects/CoinEffect", () => Effect("CoinEffect").Add<DestroyParticles>().gameObject);
            Host.RegisterResource("Effects/CollectibleEffect", () =>
            {
                GameObject effect = Obj("CollectibleEffect");
                // Looping, yet it carries both StopParticles and DestroyParticles.
                effect.Particles(true);
                effect.Add<StopParticles>();
                effect.Add<DestroyParticles>();
                return effect;
            });
            Host.RegisterResource("Effects/Sparkle", () =>
            {
                GameObject sparkle = Obj("Sparkle");
                sparkle.Particles(true);
                sparkle.Add<RotateEffect>();
                return sparkle;
            });

            // Dialog uses the first argument as both the name and the tag.
            Host.RegisterResource("uGUIMenus/QuestPickPanel", () => Dialog("QuestPickPanel", "btn_Accept", "btn_Cancel"));
            Host.RegisterResource("uGUIMenus/DecorateHomePopup", () => Dialog("DecorateHomePopup", "btn_Close"));
            Host.RegisterResource("uGUIMenus/QuestComplete", QuestComplete);
            Host.RegisterResource("uGUIMenus/BuyMoreSpell", BuyMoreSpell);
            Host.RegisterResource("uGUIMenus/LevelExit", () =>
            {
                GameObject dialog = Obj("LevelExit", null, "LevelExit");
                // Each button gets its own LevelExitListener.
                foreach (string name in new[] { "btn_Resume", "btn_Restart", "btn_Home" })
                    Button(name, dialog).Add<LevelExitListener>();
                return dialog;
            });

            string[] sounds = { "ButtonClick", "PlayerAttack", "GameplayMusic", "FireSpell", "ThunderSpell", "Dolphin", "Shark",
                "Other0", "Other1", "Other2", "Collectible0", "Collectible1", "Collectible2", "Collectible3", "Collectible4" };
            foreach (string sound in sounds)
                Host.RegisterResource("Sounds/" + sound, () => Named<AudioClip>(sound));
        }

        static GameObject Mermaid()
        {
            GameObject mermaid = Obj("Mermaid", null, "Player");
            mermaid.Add<Animator>();
            // Gravity is off and drag is 1 on the Rigidbody that sits alongside the
            // CharacterController.
            mermaid.Add<CharacterController>(c => c.radius = 1f);
            mermaid.Add<Rigidbody>(r => { r.useGravity = false; r.drag = 1f; });
            // Kept in a variable so PlayerAttackController can receive this exact collider; the
            // trigger reaches 1.5 ahead on local z.
            SphereCollider tail = mermaid.Add<SphereCollider>(c => { c.radius = 1.5f; c.center = new Vector3(0, 0, 1.5f); c.isTrigger = true; });

            GameObject emptyBody = Obj("EmptyBody", mermaid, null, 0, 2, -6);
            GameObject up = Obj("CameraBodyUp", mermaid, null, 0, 6, -4);
            // A positive x rotation of 30 degrees pitches this spot's forward axis downward.
            up.transform.localRotation = Quaternion.Euler(30, 0, 0);
            Obj("CameraBodyCloseUp", mermaid, null, 0, 1.5f, -3);
            // Four ahead and yawed 180 degrees, so it faces back toward the mermaid.
            Obj("FrontCameraPos", mermaid, null, 0, 1, 4).Turned(180);
            Obj("SpellCastBody", mermaid, null, 0, 0.5f, 2);
            Obj("PlayerDetectionSphere", mermaid, "PlayerDetectionSphere").Sphere(150f);
            ParticleSystem right = Obj("RightArmBubbles", mermaid).Particles(true, 5f, 1f);
            ParticleSystem left = Obj("LeftArmBubbles", mermaid).Particles(true, 5f, 1f);
            // The trail starts disabled.
            TrailRenderer trail = Obj("Trail", mermaid).Add<TrailRenderer>(t => t.enabled = false);
            Outfits.Body(mermaid);
            Outfits.CuteCat(mermaid);

            mermaid.Add<PlayerController>();
            mermaid.Add<RotatePlayerUpDown>();
            mermaid.Add<PlayerAttackController>(a => { a.mermaidTailCollider = tail; a.attackTrail = trail; });
            mermaid.Add<PlayerSwimEffect>(s => { s.rightArmSwimBubbles = right; s.leftArmSwimBubbles = left; });
            mermaid.Add<CameraCollisionController>(c =>
            {
                c.cameraBodyTransform = emptyBody.transform;
                c.cameraBodyUpTranform = up.transform;
                // Not held in a variable, so it is fetched by name. Transform.Find searches direct
                // children only, so renaming "CameraBodyCloseUp" makes this null.
                c.cameraBodyCloseUpTransform = mermaid.transform.Find("CameraBodyCloseUp");
            });
            return mermaid;
        }

        static GameObject Referrer()
        {
            GameObject referrer = Obj("Referrer", null, "Referrer");
            string[] names = { "ride-on-whale-up", "ride-on-whale-p", "sitting-on-sofa-up", "sitting-on-sofa-p", "sleep-up", "sleep-p", "disable", "enable" };
            // ConvertAll keeps the order, so sprites[i] is always named names[i].
            referrer.Add<ReferenceScript>(r => r.sprites = System.Array.ConvertAll(names, n => Named<Sprite>(n)));
            return referrer;
        }

        /// <summary>
        /// The constraint lets any Spell subclass be built the same way: looping particles plus a
        /// 1-unit trigger.
        /// </summary>
        static GameObject Spell<T>(string name) where T : Spell
        {
            GameObject spell = Obj(name);
            spell.Particles(true);
            spell.Sphere(1f);
            spell.Add<T>();
            return spell;
        }

        static GameObject Effect(string name)
        {
            GameObject effect = Obj(name);
            // Non-looping, with Build's defaults of 1 s duration and 1 s lifetime.
            effect.Particles(false);
            return effect;
        }

        // A dialog whose buttons are handled by OnClickHandlerScript (SubMenusListener).
        static GameObject Dialog(string tag, params string[] buttons)
        {
            GameObject dialog = Obj(tag, null, tag);
            foreach (string name in buttons) Button(name, dialog).Add<OnClickHandlerScript>();
            return dialog;
        }

        static GameObject QuestComplete()
        {
            GameObject panel = Obj("QuestComplete", null, "QuestComplete");
            Label("Title", panel, null, "Quest Complete");
            GameObject stats = Obj("Stats", panel);
            // Both labels are named "Value"; only their parents, coins and gems, tell them apart.
            Label("Value", Obj("coins", stats));
            Label("Value", Obj("gems", stats));
            // The share image group starts at alpha 0.
            Group("img_Share", panel, null, 0f);
            foreach (string name in new[] { "btn_Resume", "btn_Next", "btn_Cancel", "btn_Restart", "btn_Home", "btn_Facebook", "btn_Twitter" })
                Button(name, panel).Add<QuestCompleteListener>();
            return panel;
        }

        static GameObject BuyMoreSpell()
        {
            GameObject dialog = Obj("BuyMoreSpell", null, "BuyMoreSpell");
            Text spellName = Label("SpellName", dialog, null, "Spells");
            Text cost = Label("SpellCurrencyCost", dialog, null, "1 gem + 250 coins");
            Button("btn_Buy", dialog);
            Button("btn_Cancel", dialog);
            // The two labels made above become the controller's text fields.
            dialog.Add<SpellMenuController>(s => { s.spellName = spellName; s.spellCurrencyCost = cost; });
            return dialog;
        }
    }
}
