/*
 * Runs the snooker, chamboultou and car scenes and checks positions, rotations, scales and
 * velocities after mouse moves, held buttons and counted frames. The power test steps Engine.Frame
 * itself with mouse0 held, recording the ball's scale each frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class SmallSceneTests
	{
		[Fact]
		public void CueFollowsTheMouseAndPushesTheBallAlongZByTheMouseMove()
		{
			Run("snooker", "mouse 512 384", "run 1");
			Assert.Equal(-32, At("cue").position.z, 3);
			Rigidbody ball = GameObject.Find("Sphere").rigidbody;
			Do("mouse 512 450", "run 1");
			// Moving the mouse from 384 to 450 does not change the ball's z velocity.
			Assert.Equal(0, ball.velocity.z);
			Assert.Contains("Sphere", Do("mouse 512 700", "run 1"));
			// Moving to 700 gives the ball 250 × 30 / 60 = 125 along z.
			Assert.Equal(250 * 30 / 60f, ball.velocity.z, 3);
			Do("run 1");
			// The next frame leaves 125 × 0.995 = 124.375.
			Assert.Equal(250 * 30 / 60f * 0.995f, ball.velocity.z, 3);
		}

		[Fact]
		public void SlingFollowsTheMouseChargesThrowsAndSpacePutsTheBallBack()
		{
			Run("chamboultou", "mouse 768 576", "run 60");
			Assert.Equal(1, At("lancepierre").position.x, 3);
			Assert.True(At("lancepierre").rotation.y > 0);
			Near(At("elastic").position + new Vector3(0, 0, 0.6f), At("ball").position);
			Do("hold mouse0 10");
			Rigidbody ball = GameObject.Find("ball").rigidbody;
			// Ten frames of mouse0 leave the ball scaled 0.19, already thrown, with gravity on.
			Assert.Equal(0.19f, At("ball").localScale.x, 3);
			Assert.True(ball.useGravity);
			Assert.True(ball.velocity.z > 0);
			float thrown = ball.velocity.z;
			Do("hold mouse0 10");
			Assert.Equal(0.19f, At("ball").localScale.x, 3);
			// A second hold neither changes the scale nor the thrown velocity.
			Assert.Equal(thrown, ball.velocity.z);
			Do("hold space 1");
			Assert.False(ball.useGravity);
			Near(new Vector3(0, 0, 0), ball.velocity);
			// Space turns gravity off, stops the ball and puts it back 0.6 in front of the
			// elastic.
			Near(At("elastic").position + new Vector3(0, 0, 0.6f), At("ball").position);
		}

		[Fact]
		public void PowerSwingsBetweenAbout02And1WhileTheButtonIsHeld()
		{
			Run("chamboultou", "run 60");
			Engine.Held.Add("mouse0");
			List<float> power = new List<float>();
			for (int i = 0; i < 200; i++)
			{
				Engine.Frame();
				power.Add(At("ball").localScale.x);
			}
			int top = power.IndexOf(power.Max());
			Assert.InRange(power.Max(), 1, 1.011f);
			// After the peak near 1 the scale falls back to about 0.19.
			Assert.InRange(power.Skip(top).Min(), 0.189f, 0.2f);
			// The last sample above that low shows the scale rising again.
			Assert.True(power.Last() > power.Skip(top).Min());
		}

		[Fact]
		public void WheelsRestOnTheGroundOrHangAndTurnWithTheirColliders()
		{
			Run("car", "run 29");
			// The front wheel sits at 0.5 + 0.4 = 0.9 and the rear at 1 - 0.3 = 0.7.
			Assert.Equal(0.5f + 0.4f, At("frontWheel").position.y, 3);
			Assert.Equal(1 - 0.3f, At("rearWheel").position.y, 3);
			Near(new Vector3(29, 20, 0), At("frontWheel").eulerAngles, 1);
			// A steering y of 360 - 40 = 320 degrees is expected.
			Assert.Equal(360 - 40, At("steering").eulerAngles.y, 1);
		}
	}
}
