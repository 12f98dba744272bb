using UnityEngine;

public class EasyChoroChangeDirection : MonoBehaviour {

	public EasyChoro easyChoroScript;

	//desativar bug quando passa ou anda por cima de alguma coisa do cenario
	void OnTriggerEnter2D(Collider2D Other) {

			// Hitbox triggers are ignored, so only scenery turns the enemy around.
			HitBox2D hitObject = Other.GetComponent<HitBox2D>();
			if (hitObject != null)
			{
			return;
			}
			else
			{

		if(easyChoroScript.goLeft)//se choro estiver indo para esquerda
		{
			// Going left becomes neither direction, and Update then turns that into going right.
			easyChoroScript.goLeft = false; //se tocar no trigger ele para
		}
		
		if(easyChoroScript.goRight)
		{
			easyChoroScript.goLeft = true; //ele agora vai para esquerda
			easyChoroScript.goRight = false;
		}
			}

		
	}

	void Update(){
		if (easyChoroScript.goRight == false && easyChoroScript.goLeft == false)
		{
			easyChoroScript.goRight = true; //inicia indo para direita
		}
		
	}
}
