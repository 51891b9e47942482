/*
 * Editor helper that draws a green wire sphere of the given radius around this object while it is
 * selected.
 */
using UnityEngine;

namespace UnityChan
{
public class SpringCollider : MonoBehaviour
{
	public float	radius = 0.5f;

	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(transform.position, radius);
	}
}
}//namespace
