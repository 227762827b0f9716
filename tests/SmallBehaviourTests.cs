/*
 * Checks small standalone behaviours, each loaded as a scene named after it. They cover a banner
 * that hides and comes back, a tap that explodes an object, a box collider's setup, objects that
 * destroy themselves, and a scene reload.
 */
using UnityEngine;
using Xunit;

public class SmallBehaviourTests
{
	[Fact]
	public void BannerLabelHidesForASecondAndShowsAgain()
	{
		Play play = new Play("BannerLabel");
		Assert.Equal("BannerLabel", play.Shown("BannerLabel"));
		int waited = 0;
		// Polls in half-second steps, up to 40 of them. The loop stops as soon as the hidden text
		// shows, without counting that check.
		while (play.Shown("BannerLabel") != "BannerLabel (hidden)" && waited++ < 40)
			play.Do("wait 0.5");
		// 10 to 31 waits means the banner hid after 5 to 15.5 seconds.
		Assert.InRange(waited, 10, 31);
		play.Do("wait 1");
		Assert.Equal("BannerLabel", play.Shown("BannerLabel"));
	}

	[Fact]
	public void ClickOrTapToExplodeGoesOnlyWhenTapped()
	{
		Play play = new Play("ClickOrTapToExplode");
		// A tap at 20,20 misses the object, which stays.
		play.Do("tap 20,20");
		Assert.Equal("ClickOrTapToExplode", play.Shown("ClickOrTapToExplode"));
		GameObject child = new GameObject("Piece");
		child.transform.parent = GameObject.Find("ClickOrTapToExplode").transform;
		// The child's Explode method records that the explosion reached the children before the
		// object was destroyed.
		child.AddComponent<Piece>();
		play.Do("tap ClickOrTapToExplode");
		Assert.True(Piece.exploded);
		Assert.Null(GameObject.Find("ClickOrTapToExplode"));
	}

	class Piece : MonoBehaviour
	{
		internal static bool exploded;

		void Explode()
		{
			exploded = true;
		}
	}

	[Fact]
	public void CollisionNumberMakesItsBoxAThinUnitTrigger()
	{
		new Play("CollisionNumber");
		BoxCollider box = GameObject.Find("CollisionNumber").GetComponent<BoxCollider>();
		Assert.True(box.isTrigger);
		// The box becomes a trigger centred on zero, sized 1 by 1 by 0.4.
		Assert.Equal((Vector3.zero, new Vector3(1f, 1f, 0.4f)), (box.center, box.size));
	}

	[Fact]
	public void DestroyAfterTimeAndOnFadeCompletionRemoveTheirObject()
	{
		new Play("DestroyAfterTime");
		// DestroyAfterTime is already gone by the time the scene start returns.
		Assert.Null(GameObject.Find("DestroyAfterTime"));
		Play play = new Play("DestroyOnFadeCompletion");
		Assert.NotNull(GameObject.Find("DestroyOnFadeCompletion"));
		play.Do("press FadeCompleted");
		Assert.Null(GameObject.Find("DestroyOnFadeCompletion"));
	}

	[Fact]
	public void ReloadSceneLoadsItsSceneAgain()
	{
		Play play = new Play("ReloadScene");
		GameObject first = GameObject.Find("ReloadScene");
		Assert.StartsWith("[ReloadScene]", play.Do("click Reload"));
		GameObject second = GameObject.Find("ReloadScene");
		Assert.True(first == null && second != null);
		// Pressing R also reloads the scene, which replaces the second object.
		play.Do("key R");
		Assert.True(second == null && GameObject.Find("ReloadScene") != null);
	}
}
