using System.Linq;
using UnityEngine;
using Xunit;

public class WalkerTests : HostTest
{
	public WalkerTests()
	{
		Run("wait 0.1", "click Play", "wait 0.1");
	}

	[Fact]
	public void FieldIsMarkedEveryFourAndMarkersInTheObstacleMoveLayer()
	{
		GameObject[] markers = GameObject.FindGameObjectsWithTag("Box");
		Assert.Equal(100, markers.Length);
		Assert.All(markers, m => Assert.Same(Find("Field").transform, m.transform.parent));
		Assert.Equal(10, markers.Select(m => m.transform.position.x).Distinct().Count());
		Assert.Equal(new[] { -16f, -12f, -8f }, markers.Select(m => m.transform.position.z).Distinct().OrderBy(z => z).Take(3));
		Assert.Equal(9, markers.Count(m => m.layer == 10));
		BoxDetect marker = markers[0].GetComponent<BoxDetect>();
		marker.Calced = true;
		Run("wait 0.06");
		Assert.True(marker.Calced);
		Run("wait 0.08");
		Assert.False(marker.Calced);
	}

	[Fact]
	public void AmisStarDetoursToTheEndOfTheChosenRouteOnce()
	{
		AmisStar walker = Find("AmisStar walker").GetComponent<AmisStar>();
		Run("wait 2");
		Assert.Contains("New path", output.ToString());
		Assert.True(Find("Obstacle").GetComponent<ObjectCalc>().calculated);
		int route = Field<int>(walker, "selectedPathId");
		Vector3 end = Field<Vector3[,]>(walker, "path")[Field<int[]>(walker, "pathCount")[route] - 1, route];
		Assert.Equal(1, route);
		Assert.Equal(end, walker.target);
		Run("wait 10");
		Assert.Equal(Find("ALKO").transform.position, walker.target);
		Assert.Equal(1, Count("New path"));
	}

	[Fact]
	public void AIWalksStraightAtAlkoAndItsProbeFindsTheObstacle()
	{
		GameObject walker = Find("AI walker");
		Vector3 alko = Find("ALKO").transform.position, start = walker.transform.position;
		Run("wait 1");
		Assert.False(Field<bool>(walker.GetComponent<AI>(), "clearPath"));
		Assert.InRange(Vector3.Distance(start, alko) - Vector3.Distance(walker.transform.position, alko), 1.99f, 2.01f);
	}

	[Fact]
	public void PlanBReachesAlkoFacingTheCamera()
	{
		Transform walker = Find("PlanBAI walker").transform;
		Run("wait 12");
		Assert.Equal(Find("ALKO").transform.position, walker.position);
		Vector3 toCamera = (Find("Main Camera").transform.position - walker.position).normalized;
		Assert.True(Vector3.Distance(toCamera, walker.forward) < 0.001f);
	}
}
