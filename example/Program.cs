// The start: does the engine's part for the scripts, as the README says. Receiver prints their messages.
using System;
using UnityEngine;

/// <summary>
/// Receiver's methods are private, yet SendMessage reaches them, because MonoBehaviour.Call looks
/// methods up by name, public or not. Print names the object, so the output shows who got each
/// call.
/// </summary>
class Receiver : MonoBehaviour
{
	void SetLevel(int _value) => Print("SetLevel", _value);
	void SetTitle(string _value) => Print("SetTitle", _value);
	void SetScore(string _value) => Print("SetScore", _value);
	void Print(string _message, object _value) => Console.WriteLine($"{gameObject.name} got {_message} {_value}");
}

class Program
{
	static void Main(string[] _args)
	{
		GameObject box = new GameObject("Box"), door = new GameObject("Door"), prize = new GameObject("Prize");
		// An inactive object is skipped by Engine.Frame, so the prize starts hidden and the
		// ERT_SHOW entry has something to change.
		prize.SetActiveRecursively(false);
		GameObject[] receiver = { new GameObject("Receiver") };
		receiver[0].AddComponent<Receiver>();
		GameReacting game = new GameObject("Game").AddComponent<GameReacting>();
		game.GameReactions = new[] { new MReaction { NameReacting = "Open", ReactionObjects = new[] {
			new MReactionObject { ReactionType = EReactionType.ERT_DESTROY, Object = new[] { box } },
			new MReactionObject { ReactionType = EReactionType.ERT_HIDE, Object = new[] { door } },
			new MReactionObject { ReactionType = EReactionType.ERT_SHOW, Object = new[] { prize } } } } };
		game.GameScriptions = new[] { new MScripting { NameScript = "Open", ScriptionObjects = new[] {
			new MScriptionObject { FunctionName = "SetLevel", FunctionValue = 3, Object = receiver },
			new MScriptionObject { FunctionName = "SetTitle", FunctionString = "Welcome", Object = receiver } } } };
		game.GameRetranslations = new[] { new MRetranslation { NameRetranslation = "Score", RetranslationObjects = new[] {
			new MRetranslationObject { FunctionName = "SetScore", Object = receiver } } } };
		GameObject menu = new GameObject("Menu");
		MenuItemResizer resizer = menu.AddComponent<MenuItemResizer>();
		// Each item gets a BoxCollider, because the report reads its size.
		resizer.Elements = new Transform[7];
		for(int i = 0; i < 7; i++)
		{
			resizer.Elements[i] = new GameObject("Item" + i).AddComponent<BoxCollider>().transform;
			resizer.Elements[i].parent = menu.transform;
		}
		// One frame before any command, so every enabled behaviour on an active object runs Start,
		// then Update.
		Engine.Frame();
		// Arguments are read in pairs, a name and then a value; a lone last argument is ignored by
		// the i + 1 test. For example, "DoAll Open Drag -250" gives two rounds.
		for(int i = 0; i + 1 < _args.Length; i += 2)
		{
			if(_args[i] == "Drag")
			{
				menu.transform.localPosition = new Vector3(float.Parse(_args[i + 1]), 0, 0);
				// Input.mouseUp is cleared at the end of the next frame, so the release is seen
				// for one frame only.
				Engine.ReleaseMouse();
			}
			else
				game.gameObject.SendMessage(_args[i], _args[i + 1]);
			// Sixty frames of 1/60 second each make one second, and objects marked for destruction
			// are gone after the first of them.
			for(int f = 0; f < 60; f++)
				Engine.Frame();
			Console.WriteLine($"After {_args[i]} {_args[i + 1]}:");
			foreach(GameObject obj in new[] { box, door, prize })
				Console.WriteLine($"  {obj.name}: {(obj ? obj.activeSelf ? "shown" : "hidden" : "destroyed")}");
			Console.WriteLine($"  Menu x: {menu.transform.localPosition.x}");
			foreach(Transform item in resizer.Elements)
				Console.WriteLine($"  {item.gameObject.name}: scale {item.localScale.x:0.00}, lift {item.localPosition.y:0.00}, collider {item.GetComponent<BoxCollider>().size.x:0.0}");
		}
	}
}
