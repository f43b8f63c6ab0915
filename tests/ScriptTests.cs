// One class: the stand-in's frame runs every live object, so the tests run one at a time.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Take is private and is reached through Call by name; it keeps every value in arrival order,
/// which the test joins with spaces.
/// </summary>
public class Recorder : MonoBehaviour
{
	public List<object> Got = new List<object>();
	void Take(object _value) => Got.Add(_value);
}

public class ScriptTests
{
	GameObject box = new GameObject("Box"), door = new GameObject("Door"), prize = new GameObject("Prize");
	Recorder recorder = new GameObject("Receiver").AddComponent<Recorder>();
	GameReacting game = new GameObject("Game").AddComponent<GameReacting>();
	MenuItemResizer resizer = new GameObject("Menu").AddComponent<MenuItemResizer>();

	public ScriptTests()
	{
		prize.SetActiveRecursively(false);
		GameObject[] to = { recorder.gameObject };
		// Both reactions are named Score. The DoReacting row expects the prize shown as well as
		// the box and door changed, so both entries with that name are expected to run.
		game.GameReactions = new[] {
			new MReaction { NameReacting = "Score", ReactionObjects = new[] {
				new MReactionObject { ReactionType = EReactionType.ERT_DESTROY, Object = new[] { box } },
				new MReactionObject { ReactionType = EReactionType.ERT_HIDE, Object = new[] { door } } } },
			new MReaction { NameReacting = "Score", ReactionObjects = new[] {
				new MReactionObject { ReactionType = EReactionType.ERT_SHOW, Object = new[] { prize } } } } };
		// The second entry sets both a number and a text. The expected "3 Hi" shows the first
		// entry delivering 3 and the second delivering Hi.
		game.GameScriptions = new[] { new MScripting { NameScript = "Score", ScriptionObjects = new[] {
			new MScriptionObject { FunctionName = "Take", FunctionValue = 3, Object = to },
			new MScriptionObject { FunctionName = "Take", FunctionValue = 5, FunctionString = "Hi", Object = to } } } };
		game.GameRetranslations = new[] { new MRetranslation { NameRetranslation = "Score", RetranslationObjects = new[] {
			new MRetranslationObject { FunctionName = "Take", Object = to } } } };
		// The items are given no parent here.
		resizer.Elements = new Transform[7];
		for(int i = 0; i < 7; i++)
			resizer.Elements[i] = new GameObject("Item").AddComponent<BoxCollider>().transform;
		// This single frame runs Start and one Update before every test. The resizer fact reads
		// its values after this frame alone.
		Engine.Frame();
	}

	[Theory]
	// One row a job
	[InlineData("DoReacting", "Score", true, "")]
	[InlineData("DoScripting", "Score", false, "3 Hi")]
	[InlineData("DoRetranslation", "Score,10", false, "10")]
	[InlineData("DoAll", "Score,10", true, "3 Hi 10")]
	[InlineData("DoReactingScripting", "Score,10", true, "3 Hi")]
	[InlineData("DoReactingRetranslation", "Score,10", true, "10")]
	// Retranslation needs exactly one comma, and no text does nothing
	[InlineData("DoAll", "Score", true, "3 Hi")]
	[InlineData("DoAll", "Score,1,2", true, "3 Hi")]
	[InlineData("DoAll", null, false, "")]
	public void GameReactingRunsWhatTheTextNames(string _method, string _text, bool _reacts, string _got)
	{
		game.gameObject.SendMessage(_method, _text);
		Engine.Frame();
		// The array is in the order box, door, prize. For the DoReacting row it must be false,
		// false, true: the box destroyed, the door hidden and the prize shown.
		Assert.Equal(new[] { !_reacts, !_reacts, _reacts }, new bool[] { box, door.activeSelf, prize.activeSelf });
		Assert.Equal(_got, string.Join(" ", recorder.Got));
	}

	[Fact]
	public void MenuItemResizerSizesItemsByTheMenuX()
	{
		Transform centred = resizer.Elements[2];
		// A menu x of -160 centres item 2, which is the same value the drag rows give for a drag
		// past the start.
		Assert.Equal(-160, resizer.transform.localPosition.x);
		Assert.Equal(0.8, centred.localScale.x, 4);
		Assert.Equal(0, centred.localPosition.y, 4);
		Assert.Equal(100, centred.GetComponent<BoxCollider>().size.x, 3);
		// The neighbour's weight is about 0.56, its scale about 0.69
		Assert.Equal(0.691, resizer.Elements[1].localScale.x, 3);
	}

	/// <summary>
	/// The expected values put items 2, 3 and 4 at -160, -240 and -320, 80 apart. So -250 is
	/// nearest -240, and -1000 stops at item 4, which is elemLength-3 for seven items.
	/// </summary>
	[Theory]
	[InlineData(-250, -240)]
	// A drag past either end stops at item 2 or at item elemLength-3
	[InlineData(100, -160)]
	[InlineData(-1000, -320)]
	public void MenuItemResizerSpringsToTheNearestItemOnRelease(float _x, float _snapped)
	{
		resizer.transform.localPosition = new Vector3(_x, 0, 0);
		Engine.ReleaseMouse();
		for(int f = 0; f < 60; f++)
			Engine.Frame();
		// An exact comparison works because SpringPosition sets the position to its target once
		// the distance is under 0.01, and then disables itself.
		Assert.Equal(_snapped, resizer.transform.localPosition.x);
	}
}
