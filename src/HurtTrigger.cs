/*
 * A living player who is not invincible loses armor if any remains; otherwise the player dies.
 */
using UnityEngine;

public class HurtTrigger : MonoBehaviour {

	void OnTriggerEnter()
	{
		if(Player.self.m_playerState == PlayerState.dead)
		{
			return;
		}

		if(Player.self.invincibleLastTime > 0f)
		{
			return;
		}

		if(Player.self.attribute.Armor > 0)
		{
			Player.self.OnHurt();
		}
		else
		{
			Player.self.Dead(true);
		}
	}
}
