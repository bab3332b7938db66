/*
 * Checks the lines scene: the points each LineRenderer holds after the scene starts, the log it
 * prints, and how the ball's velocity changes once it has hit the ground.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class LinesTests
	{
		[Fact]
		public void BallDrawsItsArchFromItsPositionAlongItsHeading()
		{
			string log = Run("lines");
			Vector3[] p = GameObject.Find("ball").GetComponent<LineRenderer>().points;
			Assert.Equal(37, p.Length);
			Near(new Vector3(0, 3, 0), p[0]);
			// Point 18, the middle of 37, is the highest at 3.1.
			Assert.Equal(3.1f, p[18].y, 4);
			// The last point lies 36 × 0.1 / 40 = 0.09 along a heading 5 degrees off z, added to
			// the start at height 3.
			Near(new Vector3(Mathf.Sin(5 * Mathf.Deg2Rad), 0, Mathf.Cos(5 * Mathf.Deg2Rad)) * (36 * 0.1f / 40) + new Vector3(0, 3, 0), p[36]);
			// Every point satisfies sin5·z = cos5·x, so all lie in the vertical plane of that
			// heading.
			Assert.All(p, v => Assert.Equal(Mathf.Sin(5 * Mathf.Deg2Rad) * v.z, Mathf.Cos(5 * Mathf.Deg2Rad) * v.x, 5));
			Assert.Contains("36 ; 180", log);
		}

		[Fact]
		public void BallLosesOnePercentOfItsVelocityEachFrameOnceItHasTouchedTheGround()
		{
			Run("lines", "run 30");
			Rigidbody ball = GameObject.Find("ball").rigidbody;
			Near(new Vector3(1, -3, 0), ball.velocity);
			Assert.Contains("OnCollisionEnter(collision : Collision) ground", Do("run 60"));
			Vector3 before = ball.velocity;
			Do("run 1");
			// One frame after contact the velocity is 0.99 times what it was.
			Near(before * 0.99f, ball.velocity);
			Assert.True(At("ball").position.y < 3);
		}

		[Fact]
		public void TestDrawsItsCircleInTheXYPlane()
		{
			string log = Run("lines");
			Vector3[] p = GameObject.Find("circle").GetComponent<LineRenderer>().points;
			Assert.Equal(37, p.Length);
			Near(new Vector3(2.5f, 7.5f, 0), p[0]);
			Near(p[0], p[36]);
			// Every point is 5 from (2.5, 2.5, 0), so p[0] at (2.5, 7.5) is the top and p[36]
			// closes the circle on it.
			Assert.All(p, v => Assert.Equal(5, (v - new Vector3(2.5f, 2.5f, 0)).magnitude, 4));
			Assert.All(p, v => Assert.Equal(0, v.z));
			Assert.Contains("(12.5, 37.5, 0.0)", log);
		}
	}
}
