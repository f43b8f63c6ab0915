/*
 * Routes a comma-separated command string to groups of GameObjects configured in the inspector.
 * DoReacting and DoScripting compare only the first field with entry names: reactions destroy,
 * hide or show their objects, while scripts send each object a named message. DoRetranslation
 * needs exactly two fields and passes the second field on as the message argument. Every entry
 * whose name matches runs, in array order. The combo methods pass one string to several of these
 * in a fixed order.
 */
using UnityEngine;

[System.Serializable]
public class MReactionObject
{
	/// <summary>
	/// Chooses the single action that Do applies to every object in this entry's Object array.
	/// </summary>
	public EReactionType ReactionType;
	public GameObject[] Object;
}

[System.Serializable]
public class MReaction
{
	public string NameReacting;
	public MReactionObject[] ReactionObjects;
}

[System.Serializable]
public class MScriptionObject
{
	public string FunctionName;
	/// <summary>
	/// Sent as the message argument only when FunctionString is null or empty.
	/// </summary>
	public int FunctionValue;
	public string FunctionString;
	public GameObject[] Object;
}

[System.Serializable]
public class MScripting
{
	public string NameScript;
	public MScriptionObject[] ScriptionObjects;
}

[System.Serializable]
public class MRetranslationObject
{
	public string FunctionName;
	public GameObject[] Object;
}

[System.Serializable]
public class MRetranslation
{
	public string NameRetranslation;
	public MRetranslationObject[] RetranslationObjects;
}

public class GameReacting : MonoBehaviour
{
	// Reactions on «strings»
	public	MReaction[]	GameReactions;
	// Functions, when we don't know system, which is send this function
	public	MScripting[]	GameScriptions;
	public	MRetranslation[]	GameRetranslations;

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start ()
	{
	}

	/// <summary>
	/// Update is called once per frame
	/// </summary>
	void Update ()
	{
	}

	/// <summary>
	/// Function for reactions on string, executed in new system
	/// </summary>
	/// <param name="_name">_name.</param>
	public void DoReacting(string _name)
	{
		if(string.IsNullOrEmpty(_name)) return;
		// Any fields after the first are ignored here, so "open,5" matches a reaction named
		// "open".
		string[] data = _name.Split(','); 
		if(data.Length<1) return;
		// There is no break after a match, so entries that share a name all run.
		for(int i=0; i<GameReactions.Length; i++)
			if(GameReactions[i].NameReacting == data[0])
				Do(GameReactions[i]);
	}

	/// <summary>
	/// Real method before reaction
	/// </summary>
	/// <param name="_reaction">_reaction.</param>
	void Do(MReaction _reaction)
	{
		// Every object in an entry gets the same action, and any reaction type not listed below
		// does nothing.
		for(int i=0; i<_reaction.ReactionObjects.Length; i++)
			for(int j=0; j<_reaction.ReactionObjects[i].Object.Length; j++)
				switch(_reaction.ReactionObjects[i].ReactionType)
				{
				case EReactionType.ERT_DESTROY:
					Destroy(_reaction.ReactionObjects[i].Object[j]);
					break;
				case EReactionType.ERT_HIDE:
					// Sets the active state of the object and all of its children.
					_reaction.ReactionObjects[i].Object[j].SetActiveRecursively(false);	
					break;
				case EReactionType.ERT_SHOW:
					_reaction.ReactionObjects[i].Object[j].SetActiveRecursively(true);	
					break;
				default:
					break;
				}
	}
	
	/// <summary>
	/// Function for reactions on string, execute function 
	/// </summary>
	/// <param name="_name">_name.</param>
	public void DoScripting(string _name)
	{
		if(string.IsNullOrEmpty(_name)) return;
		string[] data = _name.Split(','); 
		if(data.Length<1) return;
		for(int i=0; i<GameScriptions.Length; i++)
			if(GameScriptions[i].NameScript == data[0])
				Do(GameScriptions[i]);
	}
	
	void Do(MScripting _script)
	{
		// For example, with FunctionString empty and FunctionValue 3, the boxed int 3 is sent;
		// with FunctionString "x", the string "x" is sent instead.
		for(int i=0; i<_script.ScriptionObjects.Length; i++)
			for(int j=0; j<_script.ScriptionObjects[i].Object.Length; j++)
				_script.ScriptionObjects[i].Object[j].SendMessage(_script.ScriptionObjects[i].FunctionName, 
			                                                    string.IsNullOrEmpty(_script.ScriptionObjects[i].FunctionString) ? (object)_script.ScriptionObjects[i].FunctionValue : _script.ScriptionObjects[i].FunctionString);
	}

	/// <summary>
	/// Function for reactions on string, executed in new system. Retranslation (translate data to objects).
	/// </summary>
	/// <param name="data">data.</param>
	public void DoRetranslation(string data)
	{
		if(string.IsNullOrEmpty(data)) return;
		string[] retranses = data.Split(','); 
		// "door,open" matches "door" and sends "open"; "door" alone or "door,open,1" does nothing.
		if(retranses.Length != 2) return;
		for(int i=0; i<GameRetranslations.Length; i++)
			if(GameRetranslations[i].NameRetranslation == retranses[0])
				Do (GameRetranslations[i], retranses[1]);
	}

	void Do(MRetranslation _retrans, string _params)
	{
		// Each listed object receives the FunctionName message with the raw second field as its
		// argument.
		for(int i=0; i<_retrans.RetranslationObjects.Length; i++)
			for(int j=0; j<_retrans.RetranslationObjects[i].Object.Length; j++)
				_retrans.RetranslationObjects[i].Object[j].SendMessage(_retrans.RetranslationObjects[i].FunctionName, _params);
	}

	#region Combo

	/// <summary>
	/// Both calls get the same string, so DoScripting also matches on the first field of a
	/// two-field command.
	/// </summary>
	public void DoReactingScripting(string _name)
	{
		DoReacting(_name);
		DoScripting(_name);
	}

	public void DoReactingRetranslation(string _name)
	{
		DoReacting(_name);
		DoRetranslation(_name);
	}

	public void DoAll(string _name)
	{
		// Runs reaction, scripting and then retranslation, each matching independently on the same
		// string.
		DoReacting(_name);
		DoScripting(_name);
		DoRetranslation(_name);
	}

	#endregion
}
