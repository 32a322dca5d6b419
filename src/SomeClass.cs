using UnityEngine;
using System.Collections.Generic;

//Here is a basic example of a sorted List. Note that our BadGuy class implements IComparable

public class SomeClass : MonoBehaviour
{
	/// <summary>
	/// Sorts with BadGuy.CompareTo, giving Pip 5, Harvey 50, Magneto 100.
	/// </summary>
	void Start()
	{
		List<BadGuy> citizens = new List<BadGuy>();

		citizens.Add(new BadGuy("Harvey", 50));
		citizens.Add(new BadGuy("Magneto", 100));
		citizens.Add(new BadGuy("Pip", 5));
		
		//This will sort the list according to the logic in CompareTo()
		citizens.Sort();
		
		foreach (BadGuy badGuy in citizens)
		{
			print(badGuy.name + " " + badGuy.power);
		}
		
		//This will delete the data in the list
		 citizens.Clear();
	}
}
