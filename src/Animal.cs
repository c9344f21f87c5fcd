using UnityEngine;

/// <summary>
/// Base of every animal: the health, spare health packs, speed and damage in play, and its animator.
/// </summary>
public class Animal : MonoBehaviour
{
	public Animator CharactorAnimator;

	private float health;
	private int healthPack;
	private int speed;
	private int damageAmount;

	public void setHealth(float value)
	{
		health = value;
	}

	public float getHealth()
	{
		return health;
	}

	public void setHealthPack(int value)
	{
		healthPack = value;
	}

	public int getHealthPack()
	{
		return healthPack;
	}

	public void setSpeed(int value)
	{
		speed = value;
	}

	public void setDamageAmount(int value)
	{
		damageAmount = value;
	}

	public void PlayAnimation(string name)
	{
		CharactorAnimator.Play(name);
	}
}
