/*
 * Drops the object 0.2 units per frame, destroying it after one second.
 */
using UnityEngine;

public class DushK : MonoBehaviour
{
	float life = 0.0f;

	void Update()
	{
		life += Time.deltaTime;
		this.transform.position -= new Vector3(0, 0.2f, 0);
		if (life > 1.0f) 
		{
			Destroy(this.gameObject);		
		}
	}
}
