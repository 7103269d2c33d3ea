using UnityEngine;
using Xunit;

public class GameTests {

	static T Get<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	static int Frames (string line, int count) {
		int level = -1;
		for (int i = 0; i < count && level < 0; i++) {
			level = Host.Frame(line);
		}
		return level;
	}

	[Fact]
	public void MenuDownStepsTheCursorAndJumpLoadsItsScene () {
		Host.Build("menu");
		Transform bolinha = GameObject.Find("bolinha").transform;
		Assert.Equal(1, Host.Frame("Jump"));
		Assert.False(Get<Menu>("Menu").changeSound.isPlaying);
		Host.Frame("down");
		Assert.Equal(-2.4f, bolinha.position.y);
		Assert.True(Get<Menu>("Menu").changeSound.isPlaying);
		Assert.Equal(3, Host.Frame("Jump"));
		Host.Frame("down");
		Assert.Equal(-4f, bolinha.position.y);
		Assert.Equal(2, Host.Frame("Jump"));
		Host.Frame("down");
		Assert.Equal(-0.4f, bolinha.position.y);
	}

	[Fact]
	public void TitleEnterLoadsTheMenu () {
		Host.Build("title");
		Assert.Equal(-1, Host.Frame(""));
		Assert.Equal(0, Host.Frame("enter"));
	}

	[Fact]
	public void CreditsJumpLoadsTheMenuWithTheChangeSound () {
		Host.Build("credits");
		Assert.Equal(0, Host.Frame("Jump"));
		Assert.True(Get<MenuCreditos>("Credits").changeSound.isPlaying);
	}

	[Fact]
	public void EndJumpLoadsSceneTwo () {
		Host.Build("end");
		Assert.Equal(2, Host.Frame("Jump"));
	}

	[Fact]
	public void HorizontalMovesOnlyTheHeroInControlAndTheCameraFollows () {
		Host.Build("level");
		Frames("Horizontal=1", 2);
		PlayerWhite white = Get<PlayerWhite>("PlayerWhite");
		PlayerBlack black = Get<PlayerBlack>("PlayerBlack");
		Assert.Equal(0.2f, white.transform.position.x, 4);
		Assert.Equal(1, white.GetComponent<Animator>().GetInteger("Horizontal"));
		Assert.Equal(-1f, white.transform.localScale.x);
		Assert.True(white.walkSound.isPlaying);
		Assert.True(GameObject.Find("Main Camera").transform.position.x > 0);
		Assert.Equal(1f, black.transform.position.x);
		Assert.False(black.walkSound.isPlaying);
	}

	[Fact]
	public void JumpHandsControlToTheOtherHeroAndFlipsTheTiles () {
		Host.Build("level");
		Renderer whiteTile = Get<Renderer>("Tile White"), blackTile = Get<Renderer>("Tile Black");
		Host.Frame("Jump");
		Host.Frame("Horizontal=1");
		Assert.Equal(0f, GameObject.Find("PlayerWhite").transform.position.x);
		Assert.Equal(1.1f, GameObject.Find("PlayerBlack").transform.position.x, 4);
		Assert.True(Get<PlayerBlack>("PlayerBlack").changeSound.isPlaying);
		Assert.True(blackTile.enabled && blackTile.collider2D.enabled);
		Assert.False(whiteTile.enabled || whiteTile.collider2D.enabled);
		Host.Frame("Jump");
		Host.Frame("");
		Assert.True(whiteTile.enabled && whiteTile.collider2D.enabled);
		Assert.False(blackTile.enabled || blackTile.collider2D.enabled);
	}

	[Fact]
	public void HeroesApartRunTheHourglassUntilTheLevelRestarts () {
		Host.Build("level");
		Renderer hourglass = Get<Renderer>("Ampulheta");
		Animator sand = Get<Animator>("Ampulheta");
		Frames("Horizontal=-1", 15);
		Assert.True(hourglass.enabled);
		Assert.True(sand.speed > 1);
		Frames("Horizontal=1", 15);
		Assert.False(hourglass.enabled);
		Assert.Equal(1f, sand.speed);
		Frames("Horizontal=-1", 15);
		Assert.Equal(1, Frames("", 3000));
		Assert.True(sand.speed >= 5);
	}

	[Fact]
	public void FSetsTheGrabPoseForTheLastFacing () {
		Host.Build("level");
		Animator animator = Get<Animator>("PlayerBlack");
		Host.Frame("Jump");
		Host.Frame("Vertical=1");
		Host.Frame("f");
		Assert.Equal(4, animator.GetInteger("Vertical"));
		Host.Frame("Vertical=-1");
		Host.Frame("f");
		Assert.Equal(5, animator.GetInteger("Vertical"));
	}

	[Fact]
	public void Fire1OnTheHeroColourHidesTheOtherColourTiles () {
		Host.Build("level");
		GameObject whiteTile = GameObject.Find("Tile White"), blackTile = GameObject.Find("Tile Black");
		Host.Frame("Jump");
		Frames("Horizontal=1", 15);
		Assert.True(whiteTile.activeSelf);
		Host.Frame("Fire1");
		Assert.False(whiteTile.activeSelf);
		Assert.True(blackTile.activeSelf);

		Host.Build("level");
		blackTile = GameObject.Find("Tile Black");
		Frames("Horizontal=-1", 15);
		Host.Frame("Fire1");
		Assert.False(blackTile.activeSelf);
	}

	[Fact]
	public void Fire1AtTheGoalEndsTheLevelOnlyWithTheOtherHeroNear () {
		Host.Build("level");
		Frames("Vertical=1", 12);
		Assert.Equal(5, Host.Frame("Fire1"));

		Host.Build("level");
		Host.Frame("Jump");
		Frames("Vertical=-1", 10);
		Host.Frame("Jump");
		Frames("Vertical=1", 12);
		Assert.Equal(-1, Host.Frame("Fire1"));
		Assert.True(Get<PlayerWhite>("PlayerWhite").blackActive);
		Assert.True(Get<PlayerBlack>("PlayerBlack").blackActive);
	}

	[Fact]
	public void AHeroCarriesItsBoxUntilQIsReleased () {
		Host.Build("level");
		Transform black = GameObject.Find("PlayerBlack").transform;
		Host.Frame("Jump");
		Host.Frame("Horizontal=-1");
		Assert.Equal(black.position - new Vector3(0.4f, 0, 0), GameObject.Find("PlayerBlack Box").transform.position);
		Host.Frame("Jump");
		Transform hero = GameObject.Find("PlayerWhite").transform, box = GameObject.Find("PlayerWhite Box").transform;
		Host.Frame("Horizontal=1");
		Assert.Equal(hero.position + new Vector3(0.4f, 0, 0), box.position);
		Host.Frame("Vertical=-1");
		Assert.Equal(hero.position - new Vector3(0, 0.4f, 0), box.position);
		Host.Frame("q");
		Host.Frame("Vertical=-1");
		Vector3 dropped = box.position;
		Frames("Horizontal=1", 5);
		Assert.Equal(dropped, box.position);
		Assert.Equal(0, hero.childCount);
	}
}
