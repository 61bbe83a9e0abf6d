/*
 * Shows on a button the gold needed to skip the remaining wait on one timer, chosen by _Type. Each
 * frame it reads the matching finish time from TimerPreference, and for missiles and cannons it
 * checks the item selected in the workshop to pick the buy or the upgrade timer.
 */
using UnityEngine;

public class CostUpdate : MonoBehaviour
{

	public enum ButtonType
	{
		HELI=0,
		BOMB=1,
		CANNON=2,
		MISSLE=3
	}

	public ButtonType _Type;

	private WorkshopUIManager _Workshop;
	private StoreUIManager _Store;
	private TextMesh _Text;

	private string format = "{0}";

	// Use this for initialization
	void Start () 
	{
		_Workshop = FindObjectOfType<WorkshopUIManager> ();
		_Store = FindObjectOfType<StoreUIManager> ();
		TextMesh[] texts =GetComponentsInChildren<TextMesh> ();
		foreach (TextMesh tm in texts) 
		{
			if(tm.name.Equals("RushValue"))
			{
				_Text = tm;
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_Type == ButtonType.HELI) {

			// Remaining minutes are divided by Constants.PerGoldTime and rounded up; with 7.5
			// minutes left and a PerGoldTime of 5, 1.5 becomes 2. Once the time has passed, the
			// result is 0 or negative.
			int gold = (int)Mathf.Ceil((float)(TimerPreference.HeliBuy - System.DateTime.UtcNow).TotalSeconds / 60 / Constants.PerGoldTime);
			_Text.text = string.Format (format, gold);
		} else if(_Type == ButtonType.BOMB)
		{
			int gold = (int)Mathf.Ceil((float)(TimerPreference.BombBuy - System.DateTime.UtcNow).TotalSeconds / 60/Constants.PerGoldTime);
			_Text.text = string.Format (format,gold);
		}
		else if(_Type == ButtonType.MISSLE)
		{
			
			int gold =0;
			if(!TimerPreference.CanUseMissle(_Workshop._SelectedMissle))
			{
				gold = (int)Mathf.Ceil((float)(TimerPreference.MissleBuy - System.DateTime.UtcNow).TotalSeconds / 60 / Constants.PerGoldTime);
			}
			else
			{
				gold = (int)Mathf.Ceil((float)(TimerPreference.MissleUpgrade - System.DateTime.UtcNow).TotalSeconds / 60 / Constants.PerGoldTime);
			}
			_Text.text = string.Format (format,gold);
		}
		else
		{
			// CANNON and any other value land in this branch.
			int gold =0;
			if(!TimerPreference.CanUseCannon(_Workshop._SelectedCannon))
			{
				gold = (int)Mathf.Ceil((float)(TimerPreference.CannonBuy - System.DateTime.UtcNow).TotalSeconds / 60 / Constants.PerGoldTime);
			}
			else
			{
				gold = (int)Mathf.Ceil((float)(TimerPreference.CannonUpgrade - System.DateTime.UtcNow).TotalSeconds / 60 / Constants.PerGoldTime );
			}
			
			_Text.text = string.Format (format,gold);
		}

	}

}
