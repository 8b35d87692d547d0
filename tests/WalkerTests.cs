/*
 * Checks the path-finding walkers in the first level: the grid of markers laid over the field, the
 * AmisStar walker choosing between two routes to ALKO, the AI walker's straight walk and probe,
 * and the PlanBAI walker's arrival. The test reads its results from scene transforms, from private
 * fields through reflection and from the printed log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WalkerTests : HostTest
{
	public WalkerTests()
	{
		// As in the gameplay tests, each test begins inside the loaded level.
		Run("wait 0.1", "click Play", "wait 0.1");
	}

	[Fact]
	public void FieldIsMarkedEveryFourAndMarkersInTheObstacleMoveLayer()
	{
		GameObject[] markers = GameObject.FindGameObjectsWithTag("Box");
		// There are 100 markers, all children of Field, with ten distinct x values and z rising in
		// steps of 4 from -16; nine of them lie in layer 10.
		Assert.Equal(100, markers.Length);
		Assert.All(markers, m => Assert.Same(Find("Field").transform, m.transform.parent));
		Assert.Equal(10, markers.Select(m => m.transform.position.x).Distinct().Count());
		Assert.Equal(new[] { -16f, -12f, -8f }, markers.Select(m => m.transform.position.z).Distinct().OrderBy(z => z).Take(3));
		Assert.Equal(9, markers.Count(m => m.layer == 10));
		BoxDetect marker = markers[0].GetComponent<BoxDetect>();
		// A Calced flag that has been set must survive 0.06 seconds and must be cleared by 0.14
		// seconds.
		marker.Calced = true;
		Run("wait 0.06");
		Assert.True(marker.Calced);
		Run("wait 0.08");
		Assert.False(marker.Calced);
	}

	/// <summary>From the scene's start both routes grow and route 1 ends nearer ALKO; from the others route 0
	/// does, or route 1's first marker already sees ALKO.</summary>
	[Theory]
	[InlineData(-16, -2, 1, 5)]
	[InlineData(-14, -16, 0, 2)]
	[InlineData(-20, -1, 1, 1)]
	public void AmisStarDetoursToTheEndOfTheChosenRouteOnce(float x, float z, int route, int markers)
	{
		// Each case moves the walker before it plans. After three seconds it must have chosen the
		// route and made that route's last marker its target, and no collider in layer 9 may lie
		// between that marker and ALKO.
		AmisStar walker = Find("AmisStar walker").GetComponent<AmisStar>();
		walker.transform.position = new Vector3(x, 0, z);
		Run("wait 3");
		Assert.Contains("New path", output.ToString());
		Assert.True(Find("Obstacle").GetComponent<ObjectCalc>().calculated);
		Assert.Equal(route, Field<int>(walker, "selectedPathId"));
		Assert.Equal(markers, Field<int[]>(walker, "pathCount")[route]);
		Assert.Equal(Field<Vector3[,]>(walker, "path")[markers - 1, route], walker.target);
		Vector3 alko = Find("ALKO").transform.position;
		RaycastHit hit;
		Assert.False(Physics.Raycast(new Ray(walker.target, alko - walker.target), out hit, Vector3.Distance(walker.target, alko), 1 << 9));
		// After ten more seconds it heads for ALKO itself, and it has planned a path only once.
		Run("wait 10");
		Assert.Equal(alko, walker.target);
		Assert.Equal(1, Count("New path"));
	}

	[Fact]
	public void AIWalksStraightAtAlkoAndItsProbeFindsTheObstacle()
	{
		GameObject walker = Find("AI walker");
		Vector3 alko = Find("ALKO").transform.position, start = walker.transform.position;
		Run("wait 1");
		Assert.False(Field<bool>(walker.GetComponent<AI>(), "clearPath"));
		// The AI walker covers 2 units toward ALKO in one second, and its probe reports the path
		// as blocked.
		Assert.InRange(Vector3.Distance(start, alko) - Vector3.Distance(walker.transform.position, alko), 1.99f, 2.01f);
	}

	[Fact]
	public void PlanBReachesAlkoFacingTheCamera()
	{
		Transform walker = Find("PlanBAI walker").transform;
		Run("wait 12");
		Assert.Equal(Find("ALKO").transform.position, walker.position);
		Vector3 toCamera = (Find("Main Camera").transform.position - walker.position).normalized;
		// After twelve seconds it stands exactly on ALKO, with its forward axis pointing at the
		// main camera.
		Assert.True(Vector3.Distance(toCamera, walker.forward) < 0.001f);
	}
}
