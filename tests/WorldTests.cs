/*
 * Checks camera and world components in scenes built by Play.Scene: post-processing profiles,
 * position shake and UI wobble, loot tier assignment, road markers, the wrecked car's collision
 * event, catchphrase lookup and scale following. Tests set transforms, input axes and keys, or
 * send collision messages straight to components, then run frames and compare the results.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class WorldTests
{
	[Fact]
	public void TheCameraTakesTheWaterProfileBelowTheSurfaceAndTheLastChosenAbove()
	{
		GameScene scene = Play.Scene();
		PlayerCamera camera = scene.player.m_playerCamera;
		PostProcessingBehaviour post = camera.GetComponent<PostProcessingBehaviour>();
		PostProcessingProfile defaultPost = post.profile;
		Assert.False(defaultPost.motionBlur.enabled);
		camera.SetUIPost();
		PostProcessingProfile ui = post.profile;
		// At height 108.4 the camera takes a third, water profile; at 201 it goes back to the UI
		// profile chosen last, not to the default.
		scene.player.transform.position = new Vector3(3f, 108.4f, 0f);
		Play.Frames(1);
		PostProcessingProfile water = post.profile;
		scene.player.transform.position = new Vector3(3f, 201f, 0f);
		Play.Frames(1);
		Assert.Equal(3, new PostProcessingProfile[] { defaultPost, ui, water }.Distinct().Count());
		Assert.Same(ui, post.profile);
		camera.SetDefaultPost();
		Assert.Same(defaultPost, post.profile);
	}

	[Fact]
	public void TheShakeFallsOffWithDistanceTakesTheWilderFrictionAndSpringsBack()
	{
		GameScene scene = Play.Scene();
		PositionShake shake = scene.player.GetComponentInChildren<PositionShake>();
		Vector3 camera = scene.player.m_playerCamera.transform.position;
		shake.AddShakeWorld(Vector3.right, 0.8f, camera + Vector3.right * 7.5f);
		// The velocity goes 0.5, 0.6, 1.6, so the three calls add 0.5, 0.1 and 1.0; the far, weak
		// shake's friction of 0.3 replaces the earlier one above 0.85.
		Assert.Equal(0.5f, shake.velocity.x, 4);
		Assert.True(shake.friction > 0.85f);
		shake.AddShakeWorld(Vector3.right, 0.3f, camera + Vector3.right * 100f);
		Assert.Equal(0.6f, shake.velocity.x, 4);
		Assert.Equal(0.3f, shake.friction);
		shake.AddShakeWorld(Vector3.right, 0.7f, Vector3.zero);
		Assert.Equal(1.6f, shake.velocity.x, 4);
		Play.Frames(1);
		Assert.NotEqual(shake.transform.parent.position, shake.transform.position);
		// The offset shows after one frame and springs back to within 0.001 after 200.
		Play.Frames(200);
		Assert.True(Vector3.Distance(shake.transform.parent.position, shake.transform.position) < 0.001f);
	}

	[Fact]
	public void TheWobbleSpringsToItsTargetAndTheViewsFollowTheMouse()
	{
		GameScene scene = Play.Scene();
		CamerUIWobble wobble = scene.player.GetComponentInChildren<CamerUIWobble>();
		Transform idle = scene.player.GetComponentInChildren<CameraIdleMovement>().transform;
		Transform preview = scene.player.GetComponentInChildren<CameraRotator>().transform;
		Vector3 rest = idle.localPosition;
		float apart = Vector3.Distance(wobble.transform.position, wobble.target.position);
		// With the mouse held and Mouse X at 5, twenty frames move the idle transform right and
		// turn the preview to -30.
		Input.axes["Mouse X"] = 5f;
		Input.heldKeys.Add(KeyCode.Mouse0);
		Play.Frames(20);
		Assert.True(idle.localPosition.x - rest.x > 0.005f);
		Assert.Equal(-30f, preview.localEulerAngles.y);
		InventoryUI.SetState(true);
		// While dragging in the open inventory the preview stays at -30; once dragging stops it
		// turns back above -30, and turns more than one further degree once the key is released
		// and the inventory closed.
		InventoryUI.IsDragging = true;
		Play.Frames(5);
		Assert.Equal(-30f, preview.localEulerAngles.y);
		InventoryUI.IsDragging = false;
		Play.Frames(10);
		float held = preview.localEulerAngles.y;
		Assert.True(held > -30f);
		Input.heldKeys.Clear();
		Play.Frames(1);
		InventoryUI.SetState(false);
		Play.Frames(10);
		Assert.True(preview.localEulerAngles.y > held + 1f);
		// By then the wobble sits nearer its target than a quarter of its starting gap.
		Assert.True(Vector3.Distance(wobble.transform.position, wobble.target.position) < apart * 0.25f);
	}

	[Fact]
	public void LootTagsGetTheirTiersPresetAndSiblingLayoutsCopyIt()
	{
		GameScene scene = Play.Scene();
		BrawlLootSelector selector = scene.loot;
		BrawlLootPreset kept = selector.lootPresets[0];
		// With redoChance 1 on preset 1, Init is expected to settle on preset 0, whose tiers go to
		// the first layout's tags in order high, medium, low and attachment.
		selector.lootPresets[1].redoChance = 1f;
		selector.Init();
		Transform layouts = selector.teamLootParent.parent;
		LootTAG[][] tags = Enumerable.Range(0, 3).Select(i => layouts.GetChild(i).gameObject.GetComponentsInChildren<LootTAG>(true)).ToArray();
		Assert.Equal(new LootPreset[] { kept.highLoots, kept.medLoots, kept.lowLoots, kept.attachLoot }, tags[0].Select(tag => tag.lootPreset));
		Assert.All(tags[0], tag => Assert.Contains(tag.GetLoot(), tag.lootPreset.loot));
		// The second layout copies the first's loot tag for tag, and the third gets none.
		Assert.Equal(tags[0].Select(tag => tag.GetLoot()), tags[1].Select(tag => tag.GetLoot()));
		Assert.All(tags[2], tag => Assert.Null(tag.GetLoot()));
		selector.teamLootParent.gameObject.SetActive(false);
		selector.soloLootParent.gameObject.SetActive(true);
		// After switching to the solo parent, the third layout's tags take the second layout's
		// presets.
		selector.Init();
		Assert.Equal(tags[2].Select(tag => tag.lootPreset), tags[1].Select(tag => tag.lootPreset));
	}

	[Fact]
	public void EachPathsPointsBecomeItsRoadsMarkersInOrder()
	{
		GameScene scene = Play.Scene();
		for (int i = 0; i < 2; i++)
		{
			Transform path = scene.roads.transform.GetChild(i);
			// Each path's child positions become its road's markers in child order.
			Assert.Equal(Enumerable.Range(0, path.childCount).Select(k => path.GetChild(k).position), scene.roads.modularRoad[i].road.markers);
		}
	}

	[Fact]
	public void AWreckedCarFiresOnHardImpactsFromOthersOnceOrAtMostEveryTenthOfASecond()
	{
		// Each pass builds a fresh scene, so its counter and car state start new.
		foreach (bool onlyOnce in new bool[] { true, false })
		{
			GameScene scene = Play.Scene();
			CarPostDeathExplosion car = scene.car;
			car.onlyOnce = onlyOnce;
			int fired = 0;
			car.collisionEvent.AddListener(() => fired++);
			Action<Transform, float> impact = (other, speed) => car.gameObject.SendMessage("OnCollisionEnter", new Collision { transform = other, relativeVelocity = Vector3.up * speed, contacts = new ContactPoint[] { new ContactPoint { point = new Vector3(9f, 0.4f, 9f) } } });
			// A wall hit at 4.9, a hit from the car's own transform and a hit while not dead each
			// fire nothing.
			impact(scene.wall.transform, 4.9f);
			impact(car.transform, 20f);
			car.GetComponent<Damagable>().dead = false;
			impact(scene.wall.transform, 20f);
			car.GetComponent<Damagable>().dead = true;
			Assert.Equal(0, fired);
			// Once dead, two quick hits at 5 fire once, and the marker moves to the contact's
			// height with x and z at 0.
			impact(scene.wall.transform, 5f);
			impact(scene.wall.transform, 5f);
			Assert.Equal(1, fired);
			Assert.Equal(new Vector3(0f, 0.4f, 0f), car.transformToMoveToCollisionPoint.position);
			Play.Frames(6);
			// Six frames later an onlyOnce car stays silent and the other fires again; after
			// Disable neither fires.
			impact(scene.wall.transform, 5f);
			car.Disable();
			Play.Frames(6);
			impact(scene.wall.transform, 5f);
			Assert.Equal(onlyOnce ? 1 : 2, fired);
		}
	}

	[Fact]
	public void WordsAreJoinedInOrderAndFoundIgnoringCase()
	{
		CatchPhraseBank bank = Play.Scene().voices;
		Assert.Equal(new string[] { "Chicken", "Dinner", "Big", "Run", "Over", "Bawk" }, bank.voices[0].allWords.Select(word => word.wordName()));
		// Lookup ignores case: "bAWK" gives index 5 and an unknown word gives -1, while
		// GetCatchphraseFromWord falls back to blank.
		Assert.Equal(5, bank.GetIDFromWord(0, "bAWK"));
		Assert.Equal(-1, bank.GetIDFromWord(0, "pizza"));
		Assert.Same(bank.voices[0].allWords[3], bank.GetCatchphraseFromWord(0, "RUN"));
		Assert.Same(bank.blank, bank.GetCatchphraseFromWord(0, "pizza"));
	}

	[Fact]
	public void FollowersTakeTheirTargetsScaleEachFrame()
	{
		GameScene scene = Play.Scene();
		scene.scaleLeader.localScale = new Vector3(2f, 3f, 4f);
		Play.Frames(1);
		// The sibling named Follower copies the leader's local scale after one frame.
		Assert.Equal(scene.scaleLeader.localScale, scene.scaleLeader.parent.Find("Follower").localScale);
	}
}
