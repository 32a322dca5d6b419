/*
 * Builds the fixed list of five tasks for one mission slot from hard-coded data.
 * MissionManagerClass creates one per slot, and the task display reads them by index. Each Tasks
 * call passes a global id, a mission id, the task's position from 1 to 5, the text, the target
 * value and a type code.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurrentMissionsManager {

	/// <summary>
	/// Holds five entries for slots 1 to 7 and is empty for any other id.
	/// </summary>
	public List<Tasks> tasks;
	
	//fills the five tasks of the given mission slot
	public CurrentMissionsManager(int id){
		tasks=new List<Tasks>();
		// The slot number and the stored mission id differ for slots 4 to 6. Slot 4 holds mission
		// 6, slot 5 holds mission 5 and slot 6 holds mission 4.
		switch(id){
		// The global id follows the mission id, not the slot: (missionId - 1) * 5 + position, so
		// mission 1 task 3 gives id 3.
		case 1:
			tasks.Add(new Tasks(1, 1, 1, "Run 500 meters in one run", 500, 1));
			tasks.Add(new Tasks(2, 1, 2, "Run 1500 meters in one run", 1500, 1));
			tasks.Add(new Tasks(3, 1, 3, "Run 3000 meters in one run", 3000, 1));
			tasks.Add(new Tasks(4, 1, 4, "Run 5000 meters in one run", 5000, 1));
			tasks.Add(new Tasks(5, 1, 5, "Run 10000 meters in one run", 10000, 1));
			break;
		case 2:
			tasks.Add(new Tasks(6, 2, 1, "Run 2000 meters without jumping", 2000, 2));
			tasks.Add(new Tasks(7, 2, 2, "Run 4000 meters without jumping", 4000, 2));
			tasks.Add(new Tasks(8, 2, 3, "Run 8000 meters without jumping", 8000, 2));
			tasks.Add(new Tasks(9, 2, 4, "Run 16000 meters without jumping", 16000, 2));
			tasks.Add(new Tasks(10, 2, 5, "Run 32000 meters without jumping", 32000, 2));
			break;
		case 3:
			tasks.Add(new Tasks(11, 3, 1, "Run 1500 meters without Hitting any Hurdle", 1500, 3));
			tasks.Add(new Tasks(12, 3, 2, "Run 3000 meters without Hitting any Hurdle", 3000, 3));
			tasks.Add(new Tasks(13, 3, 3, "Run 6000 meters without Hitting any Hurdle", 6000, 3));
			tasks.Add(new Tasks(14, 3, 4, "Run 12000 meters without Hitting any Hurdle", 12000, 3));
			tasks.Add(new Tasks(15, 3, 5, "Run 24000 meters without Hitting any Hurdle", 24000, 3));
			break;
		// Mission id 6 gives ids 26 to 30. For example, (6 - 1) * 5 + 1 = 26.
		case 4:
			tasks.Add(new Tasks(26, 6, 1, "Kill 200 Zombies in a total", 200, 6));
			tasks.Add(new Tasks(27, 6, 2, "Kill 300 Zombies in a total", 300, 6));
			tasks.Add(new Tasks(28, 6, 3, "Kill 400 Zombies in a total", 400, 6));
			tasks.Add(new Tasks(29, 6, 4, "Kill 500 Zombies in a total", 500, 6));
			tasks.Add(new Tasks(30, 6, 5, "Kill 800 Zombies in a total", 800, 6));
			break;
		// Mission id 5 gives ids 21 to 25. The type code matches the mission id here, as it does
		// in every case.
		case 5:
			tasks.Add(new Tasks(21, 5, 1, "Jumps 100 times Over Trash in 1500 meters", 100, 5));
			tasks.Add(new Tasks(22, 5, 2, "Jumps 150 times Over Trash in 1500 meters", 150, 5));
			tasks.Add(new Tasks(23, 5, 3, "Jumps 200 times Over Trash in 1500 meters", 200, 5));
			tasks.Add(new Tasks(24, 5, 4, "Jumps 300 times Over Trash in 1500 meters", 300, 5));
			tasks.Add(new Tasks(25, 5, 5, "Jumps 400 times Over Trash in 1500 meters", 400, 5));
			break;
		// Mission id 4 gives ids 16 to 20, even though it sits in slot 6.
		case 6:
			tasks.Add(new Tasks(16, 4, 1, "Jumps 50 times in 1000 meters", 50, 4));
			tasks.Add(new Tasks(17, 4, 2, "Jumps 100 times in 1000 meters", 100, 4));
			tasks.Add(new Tasks(18, 4, 3, "Jumps 150 times in 1000 meters", 150, 4));
			tasks.Add(new Tasks(19, 4, 4, "Jumps 250 times in 1000 meters", 250, 4));
			tasks.Add(new Tasks(20, 4, 5, "Jumps 350 times in 1000 meters", 350, 4));
			break;
		case 7:
			tasks.Add(new Tasks(31, 7, 1, "Kill 500 zombies with mace in total", 500, 7));
			tasks.Add(new Tasks(32, 7, 2, "Kill 800 zombies with mace in total", 800, 7));
			tasks.Add(new Tasks(33, 7, 3, "Kill 1200 zombies with mace in total", 1200, 7));
			tasks.Add(new Tasks(34, 7, 4, "Kill 1500 zombies with mace in total", 1500, 7));
			tasks.Add(new Tasks(35, 7, 5, "Kill 2200 zombies with mace in total", 2200, 7));
			break;
		}
	}
}
