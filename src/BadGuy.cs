/*
 * Pairs a name with a power and sorts instances by ascending power, with null placed before any
 * instance.
 */
using UnityEngine;

public class BadGuy : System.IComparable<BadGuy>
{
	public string name;
	public int power;

	//Constructor for BadGuy
	public BadGuy (string newName, int newPower)
	{
		name = newName;
		power = newPower;
	}

	//Sorting Logic
	public int CompareTo(BadGuy other)
	{
		if (other == null)
			return(1);

		return(power - other.power);
	}
}
