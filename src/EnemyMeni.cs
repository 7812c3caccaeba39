/*
 * Starts the child Enemy2DFP's animator at a random anim value, 0–0.7.
 */
using UnityEngine;

public class EnemyMeni : MonoBehaviour 
{
	private Animator anim;

	void Start ()
	{
		anim = transform.FindChild("Enemy2DFP").GetComponent<Animator>();
		anim.SetFloat("anim", Random.Range(0.0f, 0.7f));
	}
}
