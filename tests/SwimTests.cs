using UnityEngine;
using Xunit;

namespace Tests
{
    public class SwimTests
    {
        static readonly Vector2 Finger = new Vector2(300, 300);

        static Transform M { get { return Play.Mermaid.transform; } }

        static Animator Anim { get { return Play.Mermaid.GetComponent<Animator>(); } }

        static bool Bubbles { get { return M.Find("RightArmBubbles").GetComponent<ParticleSystem>().isPlaying; } }

        static float Pitch { get { return Mathf.DeltaAngle(0f, M.eulerAngles.x); } }

        static Vector3 Cam { get { return Camera.main.transform.position; } }

        static void Hold(float x, float y, float seconds)
        {
            Host.SetTouch(Finger + new Vector2(x, y) * 100f, TouchPhase.Moved);
            Host.RunSeconds(seconds);
        }

        static void Lift()
        {
            Host.SetTouch(Finger, TouchPhase.Ended);
            Host.Frame();
            Host.ClearTouches();
            Host.Frame();
        }

        // A touch brings the touch joystick; dragged forward she swims at 10 a second with the
        // locomotion animation and a stroke blows bubbles, the camera following behind; lifting the
        // finger removes the joystick and rests her; back, turn, and the up and down buttons.
        [Fact]
        public void JoystickAndButtonsSwimHerWithBubblesAndTheCameraBehind()
        {
            Play.Level();
            Host.SetTouch(Finger, TouchPhase.Began);
            Host.Frame();
            Assert.NotNull(GameObject.FindWithTag("Single Joystick"));
            Hold(0f, 1f, 1f);
            Assert.InRange(M.position.z, 9.5f, 10.5f);
            Assert.True(Anim.GetBool("IsLocomotion"));
            Assert.Equal(1f, Anim.GetFloat("Speed"));
            Play.Mermaid.SendMessage("startSwimStroke");
            Host.Frame();
            Assert.True(Bubbles);
            Assert.True(Vector3.Distance(Cam, M.Find("EmptyBody").position) < 1f && Cam.z < M.position.z);
            Lift();
            Assert.Null(GameObject.FindWithTag("Single Joystick"));
            Assert.True(Anim.GetBool("IsIdle") && !Bubbles);

            Play.Joystick(0f, -1f, 1f);
            Assert.InRange(M.position.z, -5.5f, -4f);
            Play.Joystick(1f, 0f, 1f);
            Assert.InRange(M.eulerAngles.y, 29f, 31f);

            Play.Hud.OnTopButtonDown();
            Host.RunSeconds(1f);
            Assert.True(Anim.GetBool("IsUpSwim") && Pitch < -2f);
            Play.Hud.OnTopButtonUp();
            Assert.InRange(M.position.y, 111f, 113f);
            Play.Hud.OnBottomButtonDown();
            Host.RunSeconds(1f);
            Assert.True(Anim.GetBool("IsDownSwim"));
            Play.Hud.OnBottomButtonUp();
            Assert.InRange(M.position.y, 107f, 109f);
            Assert.True(Anim.GetBool("IsIdle"));
            Play.NoErrors();
        }

        // The up button tilts her at most 10 degrees and stops her at the surface (230.45), level;
        // the down button takes her off it; let go, she levels out. RotatePlayer, on a creature's
        // rigidbody, tilts at most 30 degrees and counts as surfaced above 598.9, levelled.
        [Fact]
        public void TiltIsCappedAndTheSurfaceHolds()
        {
            Play.Level();
            Play.Hud.OnTopButtonDown();
            Host.RunSeconds(4f);
            Assert.InRange(Pitch, -10.5f, -9.5f);
            Play.Place(new Vector3(0, 229, 0));
            Host.RunSeconds(2f);
            Assert.InRange(M.position.y, 230f, 230.45f);
            Assert.Equal(0f, Pitch, 2);
            Play.Hud.OnTopButtonUp();
            Play.Hud.OnBottomButtonDown();
            Host.RunSeconds(4f);
            Assert.InRange(Pitch, 9.5f, 10.5f);
            Assert.True(M.position.y < 220f);
            Play.Hud.OnBottomButtonUp();
            Host.RunSeconds(1.5f);
            Assert.InRange(Pitch, -1.5f, 1.5f);

            GameObject star = Play.Find("StarFish");
            RotatePlayer body = star.AddComponent<RotatePlayer>();
            Host.Frame();
            body.rotatePlayerUp();
            Host.RunSeconds(2f);
            Assert.Equal(-30f, Mathf.DeltaAngle(0f, star.transform.eulerAngles.x), 0);
            Assert.True(star.transform.position.y > 100.5f && !body.IsOnSurface);
            star.GetComponent<Rigidbody>().position = new Vector3(60, 599, 60);
            Host.RunSeconds(0.1f);
            Assert.True(body.IsOnSurface);
            Assert.Equal(0f, Mathf.DeltaAngle(0f, star.transform.eulerAngles.x), 2);
            body.idleAnim(1);
            Assert.True(star.GetComponent<Animator>().GetBool("IsIdle"));
            Play.NoErrors();
        }

        // The camera body rises behind her on the terrain and comes close in her home, and goes
        // back to where it was when she leaves, even before it has risen.
        [Fact]
        public void CameraBodyMovesOnTerrainAndHomeAndBack()
        {
            Play.Level();
            Transform body = M.Find("EmptyBody");
            Play.Place(new Vector3(0, 100, -40), 180f);
            Assert.True(Play.SwimTo(new Vector3(0, 100, -55), 1f, 10f));
            Host.RunSeconds(0.5f);
            Assert.Equal(new Vector3(0, 6, -4), body.localPosition);
            Assert.Equal(30f, body.localEulerAngles.x, 1);
            Play.Joystick(0f, -1f, 1.5f);
            Host.RunSeconds(0.5f);
            Assert.Equal(new Vector3(0, 2, -6), body.localPosition);
            Assert.Equal(0f, Mathf.DeltaAngle(0f, body.localEulerAngles.x), 1);
            // Out again before the body has risen: it goes back all the same.
            Play.Place(new Vector3(0, 100, -55), 180f);
            Play.Place(new Vector3(0, 100, -40), 180f);
            Host.RunSeconds(1f);
            Assert.Equal(new Vector3(0, 2, -6), body.localPosition);

            Play.Place(new Vector3(300, 100, -160), 180f);
            Assert.True(Play.SwimTo(new Vector3(300, 100, -190), 1f, 10f));
            Host.RunSeconds(0.5f);
            Assert.Equal(new Vector3(0, 1.5f, -3), body.localPosition);
            Play.NoErrors();
        }

        // The camera turns to her front after 5 s of free rest, counted again once an attack (busy
        // 1.2 s) is over, and comes back behind her when she swims.
        [Fact]
        public void FrontCameraAfterFiveSecondsOfUnbrokenRestAndBackOnSwimming()
        {
            Play.Level();
            SmoothFollow follow = Camera.main.GetComponent<SmoothFollow>();
            Host.RunSeconds(3f);
            Play.Hud.OnAttackDown();
            Host.Frame();
            Play.Hud.OnAttackUp();
            Host.RunSeconds(5f);
            Assert.True(follow.enabled);
            Host.RunSeconds(1.5f);
            Assert.False(follow.enabled);
            Assert.Equal(M.Find("FrontCameraPos").position, Cam);
            Host.SetTouch(Finger, TouchPhase.Began);
            Host.Frame();
            Hold(0f, 1f, 0.1f);
            Assert.True(follow.enabled);
            Assert.True(Vector3.Distance(Cam, M.Find("EmptyBody").position) < 1f);
            Lift();
            Play.NoErrors();
        }

        // Bubbles come only with a forward stroke (Speed above 0.6): not swimming back (Speed up to
        // 0.4) and not at rest.
        [Fact]
        public void NoBubblesSwimmingBackOrAtRest()
        {
            Play.Level();
            Host.SetTouch(Finger, TouchPhase.Began);
            Host.Frame();
            Hold(0f, -1f, 0.5f);
            Assert.InRange(Anim.GetFloat("Speed"), 0f, 0.4f);
            Play.Mermaid.SendMessage("startSwimStroke");
            Assert.False(Bubbles);
            Hold(0f, 1f, 0.5f);
            Lift();
            Play.Mermaid.SendMessage("startSwimStroke");
            Host.Frame();
            Assert.False(Bubbles);
            Play.NoErrors();
        }

        // The pause button holds the joystick: she does not swim until the game is resumed.
        [Fact]
        public void PauseHoldsTheJoystickUntilResumed()
        {
            Play.Level();
            Play.Hud.OnPauseClick();
            Host.Frame();
            Play.Joystick(0f, 1f, 1f);
            Assert.Equal(Vector3.zero, M.position - new Vector3(0, 100, 0));
            Play.Find("btn_Resume").GetComponent<LevelExitListener>().BtnOnClick();
            Host.Frame();
            Play.Joystick(0f, 1f, 1f);
            Assert.True(M.position.z > 9f);
            Play.NoErrors();
        }
    }
}
