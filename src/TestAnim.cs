using UnityEngine;

public class TestAnim : MonoBehaviour
{

	public Animator animator;//отсылка на редактор компонентов Animator

	public int value = 1;//переменная для кнопки


	void Start ()
	{
	
	}


	/// <summary>
	/// Runs every frame, so a change to value reaches the animator on the next frame.
	/// </summary>
	void Update ()
	{
		//управление состоянием анимации через параметр switch (он активен только для переменной типа Int)
		animator.SetInteger ("switch", value); 
	}



}
