/*
 * Holds the rank, name and score text fields for one leaderboard row. Start switches on
 * rankNumber, with a separate case for each rank from 1 to 15 and any other value falling to
 * default.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeadboardPrefabController : MonoBehaviour
{
	public Text rankText;
	public Text nameText;
	public Text scoreText;
	public int rankNumber;

	void Start ()
	{
		switch (rankNumber) {
		case 1:

			break;
		case 2:

			break;
		case 3:

			break;
		case 4:

			break;
		case 5:

			break;
		case 6:

			break;
		case 7:

			break;
		case 8:

			break;
		case 9:

			break;
		case 10:

			break;
		case 11:
			
			break;
		case 12:

			break;
		case 13:

			break;
		case 14:

			break;
		case 15:

			break;
		default:

			break;
		}
	}
}
