using System;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void LaunchAnimWaitsOneClipOf1a()
    {
        RagdollScene scene = new RagdollScene();
        float length = scene.m_Animation1a.GetCurrentAnimatorClipInfo(0)[0].clip.length;

        // Start runs in the first frame, so after this many frames one frame of the clip is left.
        scene.Frames((int)Math.Round(length / RagdollScene.FrameTime));
        Assert.False(scene.m_Animation1b.GetBool("LaunchAnim"));
        scene.Frames(2);
        Assert.True(scene.m_Animation1b.GetBool("LaunchAnim"));
    }
}
