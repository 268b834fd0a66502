/*
 * Every 0.1 s, sets the sprite fill to the health of the player's target bike and keeps the last
 * value while there is no target. The Player lookup is cached once it is found.
 */
using UnityEngine;
using System.Collections;

public class EnemyHealthFillSetter : MonoBehaviour {

	UserController userController;
	
	HealthStatus healthStatus;
	
	UISprite sprite;
	
	IEnumerator Start () 
	{
		sprite = GetComponent<UISprite>();
		
		while(true)
		{
			if(userController == null)
				userController = GameObject.FindGameObjectWithTag("Player").GetComponent<UserController>();
				
			if(userController.targetBike != null)
				sprite.fillAmount = userController.targetBike.GetComponent<HealthStatus>().health;
		
			yield return new WaitForSeconds(0.1f);
		}
	}
}
