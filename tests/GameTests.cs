/*
 * xUnit checks of the game scene's pause flow and its action camera. Each test loads scene 2
 * through Scene.Load, which resets stored values and captured output. It then feeds button lines
 * and reads the camera's transform and field of view after set frames.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    static Transform ActionCamera()
    {
        return Pause.inst.ActionCamera.transform;
    }

    [Fact]
    public void EscapePausesAndEscapeOrResumeResumes()
    {
        Scene.Load("2");
        Scene.Frames("Escape");
        Scene.Check(true, "Pause_Dialog");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("ad shown: Levelpause", Scene.output.ToString());
        Scene.Frames("Resume");
        Scene.Check(true, "Pause_Button");
        Scene.Check(false, "Pause_Dialog");
        Assert.Equal(1, Time.timeScale);
        Scene.Frames("Escape");
        Scene.Check(true, "Pause_Dialog");
        Scene.Frames("Escape");
        Scene.Check(false, "Pause_Dialog");
    }

    [Fact]
    public void RestartReloadsTheGameAndMenuReturnsToTheMenuWithTimeRestored()
    {
        Scene.Load("2");
        Pause first = Pause.inst;
        Scene.Frames("Restart");
        Assert.NotSame(first, Player.script);
        Assert.IsType<Pause>(Player.script);
        Scene.Frames("Paused", "Menu");
        Assert.IsType<Main_Menu>(Player.script);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheActionCameraEasesTowardTheChosenCamera()
    {
        Scene.Load("2");
        Pause.inst.ActionCamera.GetComponent<Camera>().fieldOfView = 30;
        Scene.Frames("CameraButton");
        // These are one sixtieth of the way from the origin to GameCamera0 at (0, 5, -10), with
        // deltaTime at 1/60; the field of view is 30 + (60 - 30) / 60 = 30.5.
        Assert.Equal(5 / 60f, ActionCamera().position.y, 4);
        Assert.Equal(-10 / 60f, ActionCamera().position.z, 4);
        Assert.InRange(ActionCamera().rotation.x, 0.001f, 0.01f);
        Assert.Equal(30.5f, Pause.inst.ActionCamera.GetComponent<Camera>().fieldOfView, 3);
    }

    [Fact]
    public void CameraPressesCycleThroughFourCamerasAndBackToTheFirst()
    {
        Scene.Load("2");
        for (int i = 0; i < 5; i++)
        {
            // Resetting to the origin makes each press's one-frame step measurable: press i is
            // expected to aim at camera i % 4, whose x is 10 × (i % 4), so the fifth press expects
            // 0 again.
            ActionCamera().position = new Vector3(0, 0, 0);
            Scene.Frames("CameraButton");
            Assert.Equal(i % 4 * 10 / 60f, ActionCamera().position.x, 4);
        }
    }

    [Fact]
    public void TheActionCameraStandsStillWhilePaused()
    {
        Scene.Load("2");
        Scene.Frames("CameraButton", "Paused");
        Vector3 before = ActionCamera().position;
        Scene.Frames("", "");
        Assert.Equal(before, ActionCamera().position);
    }

    [Fact]
    public void FollowingATargetTurnsTheCameraToItAndZoomsIn()
    {
        Scene.Load("2");
        Pause.inst.followBool = true;
        Pause.inst.targetTransform = new GameObject("target").transform;
        Pause.inst.targetTransform.position = new Vector3(10, 0, 0);
        Scene.Frames("");
        // A target at (10, 0, 0) from a camera at the origin is a 90° yaw, so LookAt's half angle
        // is 45° and y = w = sin 45° ≈ 0.7071; 59.5 is one 0.5 step down from the default 60.
        Assert.Equal(0.7071f, ActionCamera().rotation.y, 3);
        Assert.Equal(0.7071f, ActionCamera().rotation.w, 3);
        Assert.Equal(59.5f, Pause.inst.ActionCamera.GetComponent<Camera>().fieldOfView, 3);
    }
}
