using UnityEngine;

public class FlameThrowerActivator : MonoBehaviour {
	
	public ParticleSystem flameThrower;// particle da fire trapdoor
	public float timeToActivateFlameThrower;
	public bool flameThrowerActivated;
	public BoxCollider2D killingCollider;
	Vector2 killingColliderMin;
	Vector2 killingColliderMax;
	
	// Use this for initialization
	void Start () {
		// The kill box size is fixed here, overriding any size set in the inspector.
		killingColliderMax = new Vector2(0.2f, 3.39f);
		killingColliderMin = new Vector2(0,0);
		// Each call toggles the trap, so on and off phases each last timeToActivateFlameThrower
		// seconds.
		InvokeRepeating("activateFlameThrower", timeToActivateFlameThrower, timeToActivateFlameThrower); //esse metodo executa a função que ativa a fire trap de tempos em tempos com o timer de ativacao
	}
	// Update is called once per frame
	void Update () 
	{
		if (flameThrowerActivated)
		{
			// A Lerp factor of 1 returns its end value, so the box snaps straight to full size.
			killingCollider.size = Vector2.Lerp(killingColliderMin,killingColliderMax,1);
		} else if (!flameThrowerActivated) { 
			// A Lerp factor of 1 returns its end value, so the box snaps straight to zero.
			killingCollider.size = Vector2.Lerp(killingColliderMax,killingColliderMin,1);
			
		}
	}
	//ativa a fire trap
	public void activateFlameThrower(){
		if (!flameThrowerActivated) { //se nao estiver ativado ele ativa
			flameThrowerActivated = true;
			flameThrower.Play(); //liga a particula
			
		} else if (flameThrowerActivated) { //se estiver ativado ele desativa
			flameThrowerActivated = false;
			flameThrower.Stop(); //desliga a particula
			
		}
		
	}
}
