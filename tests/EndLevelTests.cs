/*
 * A limb's contact with the level's end should free all nine ragdoll bodies, while the crate,
 * outside the ragdoll, leaves every one frozen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndLevelTests
{
    [Theory]
    [InlineData("LeftLeg", RigidbodyConstraints.None)]
    [InlineData("Crate", RigidbodyConstraints.FreezeAll)]
    public void BodyPartReachingTheEndFreesTheWholeRagdoll(string body, RigidbodyConstraints expected)
    {
        RagdollScene scene = new RagdollScene();
        Assert.True(scene.Touch(body));
        foreach (string name in RagdollScene.Limbs.Prepend("Hips"))
        {
            Assert.Equal(expected, scene.Body(name).constraints);
        }
    }
}
