/*
 * Every 0.5 s, shows the upper-cased BotController name of the player's target bike and keeps the
 * previous text while no target exists.
 */
using UnityEngine;
using System.Collections;

public class EnemyNameText : MonoBehaviour {
	
	UserController userController;
	
	UILabel label;
	
	IEnumerator Start () 
	{
		label = GetComponent<UILabel>();
		
		while(true)
		{
			if(userController == null)
				userController = GameObject.FindGameObjectWithTag("Player").GetComponent<UserController>();
				
			if(userController.targetBike != null)
				label.text = userController.targetBike.GetComponent<BotController>().name.ToUpper();
		
			yield return new WaitForSeconds(0.5f);
		}
	}
}
