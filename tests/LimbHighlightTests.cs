/*
 * Checks the limb highlights the scene drives from the pointer. The hovered limb's alpha should
 * pulse up to the wished peak and back to 0. A held button or an untagged collider should hide
 * them all, a miss should change nothing, and the command loop should print as expected. Each test
 * builds a new scene, which resets the shared clock, objects and pointer.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps its scene, clock and pointer in static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LimbHighlightTests
{
    [Fact]
    public void HoveredLimbPulsesWhileTheOthersStayHidden()
    {
        RagdollScene scene = new RagdollScene();
        UIManager manager = scene.m_UIManager;
        float peak = manager.m_AlphaMaxWished;
        // With coef 2, frame time 0.02 and peak 0.5 this is 0.02 alpha a frame, so reaching the
        // peak takes 25 frames in all.
        float step = manager.m_AlphaCoef * RagdollScene.FrameTime * peak;
        Input.mousePosition = scene.ScreenPoint("LeftArm");

        scene.Frames(1);
        AssertAlphas(scene, "LeftArm", step);
        scene.Frames((int)Math.Round(peak / step) - 1);
        AssertAlphas(scene, "LeftArm", peak);
        scene.Frames(1);
        AssertAlphas(scene, "LeftArm", peak - step * manager.f_return_mult);
        // Ceiling counts a last partial step; the alpha is expected to stop at 0, not below, then
        // rise again on the next frame.
        scene.Frames((int)Math.Ceiling(peak / (step * manager.f_return_mult)) - 1);
        AssertAlphas(scene, "LeftArm", 0);
        scene.Frames(1);
        AssertAlphas(scene, "LeftArm", step);
    }

    [Fact]
    public void HoldingTheButtonHidesEverySegment()
    {
        RagdollScene scene = HoverLeftArm();
        Input.SetMouseButton(0, true);
        scene.Frames(1);
        AssertAlphas(scene, null, 0);
    }

    [Fact]
    public void UntaggedColliderHidesEverySegment()
    {
        RagdollScene scene = HoverLeftArm();
        // On the backdrop, clear of every other collider.
        Input.mousePosition = new Vector3(5, 95, 0);
        scene.Frames(1);
        AssertAlphas(scene, null, 0);
    }

    [Fact]
    public void NoHitKeepsEveryAlpha()
    {
        RagdollScene scene = HoverLeftArm();
        float alpha = scene.Highlight("LeftArm").material.color.a;
        // With the camera at the origin this ray falls outside even the backdrop's 0 to 100
        // square, so nothing is hit.
        Input.mousePosition = new Vector3(-10, -10, 0);
        scene.Frames(3);
        AssertAlphas(scene, "LeftArm", alpha);
    }

    [Fact]
    public void CommandsDriveTheFramesAndUnknownLinesGetTheUsage()
    {
        StringWriter output = new StringWriter();
        // 39 52 is LeftArm's centre; "jump" adds a second usage line after the opening one, and
        // two frames give time 0.04 and LeftArm alpha 0.04.
        Program.Run(new RagdollScene(), new StringReader("mouse 39 52\njump\nframes 2\n"), output);

        string[] lines = output.ToString().Split('\n', StringSplitOptions.TrimEntries);
        Assert.Equal(2, Array.FindAll(lines, l => l == Program.Usage).Length);
        Assert.Contains("time 0.04", lines);
        Assert.Contains(lines, l => l.StartsWith("alpha LeftForeArm 0.00 LeftArm 0.04 RightForeArm 0.00"));
    }

    private static RagdollScene HoverLeftArm()
    {
        RagdollScene scene = new RagdollScene();
        Input.mousePosition = scene.ScreenPoint("LeftArm");
        scene.Frames(10);
        Assert.True(scene.Highlight("LeftArm").material.color.a > 0);
        return scene;
    }

    /// <summary>
    /// The shown limb's highlight stands at alpha and every other one at 0.
    /// </summary>
    private static void AssertAlphas(RagdollScene scene, string shown, float alpha)
    {
        foreach (string limb in RagdollScene.Limbs)
        {
            // Four decimal places absorb the float drift from adding the step frame by frame.
            Assert.Equal(limb == shown ? alpha : 0, scene.Highlight(limb).material.color.a, 4);
        }
    }
}
