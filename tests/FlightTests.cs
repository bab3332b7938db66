/*
 * Drives the flight game's scenes through Play, checking the printed log, object transforms and
 * static fields of the game scripts. Run restarts a scene with typed commands and Do feeds more
 * commands to it, so each test calls Run before Do, At or Engine.Frame. Many tests prepend the
 * Climb commands, through Then, to get the plane airborne before the step they check. Some tests
 * step Engine.Frame directly with keys put in Engine.Held, reading state between frames where a
 * command would only show the end.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class FlightTests
	{
		// Throttle up on the runway, pull up over the Pont, let the plane level off at about 31 m.
		static readonly string[] Climb = { "run 59", "hold v 200", "hold v,down 30", "run 240" };

		/// <summary>
		/// Then("run 300") gives five commands, Climb's four then "run 300", passed on as one
		/// params array.
		/// </summary>
		static string[] Then(params string[] more) => Climb.Concat(more).ToArray();

		/// <summary>
		/// Evaluated on every read, so each read finds whichever object is named plane at that
		/// moment.
		/// </summary>
		static Transform Plane => At("plane");

		// Holds a key frame by frame until the crash is registered.
		static void FlyUntilCrash(string key)
		{
			Engine.Held.Add(key);
			// The 1000-frame cap ends the loop even if no crash comes, so such a test fails on its
			// later asserts instead of hanging.
			for (int i = 0; i < 1000 && moveairplane.gameover == 0; i++)
				Engine.Frame();
			// Releases every held key so later commands start with none down.
			Engine.Held.Clear();
		}

		[Fact]
		public void BriefingShowsTheMissionUntilOkLoadsTheGameOrSpaceHidesIt()
		{
			Assert.Contains("Find all the targets", Run("startScene", "show"));
			// The click at 500,491 must hide the text, yet the briefing object stays in the scene
			// beside the plane.
			Assert.DoesNotContain("Find all the targets", Do("click 500 491", "show"));
			Assert.NotNull(GameObject.Find("plane"));
			Assert.NotNull(GameObject.Find("briefing"));
			// A fresh Run shows that one frame of space hides the briefing without the click.
			Assert.DoesNotContain("Find all the targets", Run("startScene", "hold space 1", "show"));
		}

		[Fact]
		public void StartHudTogglesTheControlsAndFullScreenAndRestarts()
		{
			Assert.Contains("Controls", Run("startScene", "show"));
			// The same click at 10,10 hides the controls and then shows them again.
			Assert.DoesNotContain("Controls", Do("click 10 10", "show"));
			Assert.Contains("Controls", Do("click 10 10", "show"));
			// Reading fullScreen first makes the expected text the negation of whatever the start
			// value was.
			bool full = Screen.fullScreen;
			Assert.Contains("fullScreen " + !full, Do("click 10 50", "show"));
			Do("click 500 600");
			Assert.NotNull(GameObject.Find("plane"));
		}

		[Fact]
		public void DemoPlaneFliesOnItsOwnAndTurnsAndBanksWithTheArrows()
		{
			Run("startScene", "run 59");
			Near(new Vector3(0, 50, 80), At("demo").position);
			Do("hold left 30");
			Assert.InRange(At("demo").eulerAngles.z, 10, 90);
			// With no left input the heading would stay at zero; holding left turns it into the
			// 270 to 359 range and rolls it 10 to 90 degrees.
			Assert.InRange(At("demo").eulerAngles.y, 270, 359);
		}

		[Fact]
		public void PlaneTakesOffLevelsItselfFoldsItsGearItsShadowFollowsAndItFliesPastTheMapEdge()
		{
			Assert.DoesNotContain("(sound) plane", Run("gameScene", "run 50"));
			Assert.Contains("(sound) plane", Do("hold left,up 20"));
			Assert.Equal(0, Plane.eulerAngles.magnitude, 3);
			Do(Climb);
			Assert.True(Plane.position.y > 20);
			// Euler angles wrap at 360, so a level pitch reads either just above 0 or just under
			// 360.
			Assert.True(Plane.eulerAngles.x < 1 || Plane.eulerAngles.x > 359);
			Assert.True(At("trainG").localRotation.z < -0.5f);
			Assert.True((At("shadow").position - Plane.position).magnitude < 1);
			// Banking right for 25 frames then flying 1200 takes the plane beyond x 2000.
			Do("hold right 25", "run 1200");
			Assert.True(Plane.position.x > 2000);
		}

		[Fact]
		public void SpeedStaysWithinZeroAnd85AndNotUnder32InTheAir()
		{
			// Holding c on the ground cannot push speed below 0.
			Run("gameScene", "hold c 10");
			Assert.Equal(0, moveairplane.speed);
			Do(Climb);
			Do("hold v 200");
			Assert.Equal(85, moveairplane.speed);
			// 400 frames of c in the air stop at 32, not 0.
			Do("hold c 400");
			Assert.Equal(32, moveairplane.speed);
		}

		[Fact]
		public void RestartPutsThePlaneTargetsAndTimerBack()
		{
			Run("gameScene", Then("run 300"));
			Assert.Equal(1, DirectionLookAtTarget.currentWaypoint);
			Do("hold r 1");
			Near(new Vector3(1000, 2, 100), Plane.position);
			Assert.Equal(0, DirectionLookAtTarget.currentWaypoint);
			Assert.True(At("target1").renderer.enabled);
			// The timer may already read one second by the time the restart is checked, so both
			// 00:00 and 00:01 match.
			Assert.Matches("^00:0[01]$", moveairplane.timer);
		}

		[Fact]
		public void ArrowLeadsThroughTheTargetsInTurnToTheEnd()
		{
			Run("gameScene");
			Transform arrow = At("direction");
			Near((At("target1").position - arrow.position).normalized, arrow.forward, 2);
			Assert.Contains("(sound) target1", Do(Then("run 300")));
			Assert.False(At("target1").renderer.enabled);
			Assert.True(At("target2").renderer.enabled);
			string log = Do("run 800", "show");
			// (.|\n)* lets the match cross line breaks, so this only checks that the three sounds
			// appear in this order.
			Assert.Matches(@"\(sound\) target2(.|\n)*\(sound\) target3(.|\n)*\(sound\) direction", log);
			// In this C# literal \\n is a backslash followed by n, so the log must hold those two
			// characters, not a line break.
			Assert.Contains("Mission accomplished!\\nTIME : " + userDatas.score, log);
			Assert.Matches("^\\d\\d:\\d\\d$", userDatas.score);
		}

		[Fact]
		public void AutopilotFliesToTheWaypointsInTurnAndLoops()
		{
			Run("gameScene", Then("run 1100"));
			Assert.False(moveairplane.manualControl);
			List<int> order = new List<int> { AI_tagets.currentWaypoint };
			// Only changes are recorded, so order lists each waypoint once per visit.
			for (int i = 0; i < 4500; i++)
			{
				Engine.Frame();
				if (AI_tagets.currentWaypoint != order.Last())
					order.Add(AI_tagets.currentWaypoint);
			}
			// 0, 1, 2 then 0 again shows the autopilot loops over three waypoints.
			Assert.Equal(new[] { 0, 1, 2, 0, 1 }, order.Take(5));
			Assert.Equal(55, moveairplane.speed);
		}

		[Fact]
		public void DivingIntoTheGroundCrashesThePlane()
		{
			string log = Run("gameScene", Then("hold up 40", "run 100", "show"));
			Assert.Contains("OnCollisionEnter(collision : Collision) Terrain", log);
			Assert.Contains("(sound) camera", log);
			Assert.Contains("Mission failed!", log);
			Assert.NotNull(GameObject.Find("exploder"));
			Assert.True(Plane.rigidbody.useGravity);
			Assert.True(Plane.rigidbody.velocity.y < 0);
			// After the crash z must not change over ten more frames, while y keeps falling.
			float z = Plane.position.z;
			Do("run 10");
			Assert.Equal(z, Plane.position.z);
		}

		[Fact]
		public void CrashIsRegisteredThenExplodesOnTheNextFrameThenTheRunIsOver()
		{
			Run("gameScene", "run 59");
			Rigidbody pont = GameObject.Find("Pont").rigidbody;
			FlyUntilCrash("v");
			// On the crash frame gameover is 1 and neither the end GUI nor the exploder exists
			// yet.
			Assert.Equal(1, moveairplane.gameover);
			Assert.True(pont.velocity.z > 0);
			Assert.False(GUIEnd.withGUI);
			Assert.Null(GameObject.Find("exploder"));
			Assert.Contains("(sound) camera", Do("run 1"));
			// One frame later gameover is 2, the end GUI shows and the exploder exists.
			Assert.Equal(2, moveairplane.gameover);
			Assert.True(GUIEnd.withGUI);
			Assert.NotNull(GameObject.Find("exploder"));
			Do("hold v 60");
			// After the crash, holding v for 60 frames leaves speed at 0.
			Assert.Equal(0, moveairplane.speed);
		}

		[Fact]
		public void MissileFliesAheadThroughTheBodyAndBlowsUpOnThePont()
		{
			string log = Run("gameScene", "hold space 1", "run 10");
			Assert.Contains("Missile Trigger : Collision) body", log);
			// After 10 frames the missile is over 15 units ahead of the plane along z.
			Assert.True(At("missile").position.z > Plane.position.z + 15);
			Do("run 200");
			Assert.Null(GameObject.Find("missile"));
			Assert.NotNull(GameObject.Find("explosion"));
			Assert.True(GameObject.Find("Pont").rigidbody.velocity.z > 0);
		}

		[Fact]
		public void HudShowsDashboardButtonsTimerAndHelpAndTheNeedleTurnsWithSpeed()
		{
			string shown = Run("gameScene", "show");
			Assert.Contains("label 0,627 120x144 texture_interface", shown);
			Assert.Contains("button 4,4 32x32 texture2", shown);
			Assert.Contains("button 4,40 32x32 texture1", shown);
			// The \1 back-reference makes the second label, one pixel off, show the same time as
			// the first, on the very next line.
			Assert.Matches(@"label 30,644 200x300 (\d\d:\d\d)\nlabel 29,645 200x300 \1\n", shown);
			Assert.Contains("texture_title_controls", Do("click 10 10", "show"));
			Assert.DoesNotContain("texture_title_controls", Do("click 500 500", "show"));
			Transform needle = At("needle");
			Near(new Vector3(103, 718, 0), needle.position);
			Assert.InRange(needle.eulerAngles.z, 343.4f, 345.01f);
			Do("hold v 60");
			// After 60 frames of v the needle angle drops by about 50 degrees.
			Assert.InRange(needle.eulerAngles.z, 293.9f, 295.51f);
		}

		[Fact]
		public void EndScreenShowsOnlyAfterTheEndAndItsButtonRestarts()
		{
			Assert.DoesNotContain("Mission", Run("gameScene", "run 60", "show"));
			FlyUntilCrash("v");
			Assert.Contains("Mission failed!", Do("run 1", "show"));
			Do("click 500 500");
			Near(new Vector3(1000, 2, 100), Plane.position);
			Assert.DoesNotContain("Mission", Do("show"));
		}
	}
}
