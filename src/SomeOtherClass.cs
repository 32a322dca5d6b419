using UnityEngine;
using System.Collections.Generic;

//Here is a basic example of a Dictionary of BadGuy instances

public class SomeOtherClass : MonoBehaviour
{
	void Start()
	{
		//In the players dictionary, he associates a string with a bad guy instance
		Dictionary<string, BadGuy> players = new Dictionary<string, BadGuy>();
		
		BadGuy badGuyA = new BadGuy("Harvey", 50);
		BadGuy badGuyB = new BadGuy("Magneto", 100);

		//Associating gangster with badGuyA
		players.Add("gangster", badGuyA);
		// Add throws if the key already exists, so each key can be added only once.
		players.Add("mutant", badGuyB);
		
		//Using the key ("mutant") to extract data
		BadGuy anotherBadGuy = players["mutant"];
		
		//TryGetValue checks if a key exists
		BadGuy secondBadGuy = null;
		// On a miss this returns false and sets secondBadGuy to null.
		if (!players.TryGetValue("birds", out secondBadGuy))
		{
			//"birds" didn't exist so it returned false
		}
	}
}
