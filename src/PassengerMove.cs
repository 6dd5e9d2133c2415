/*
 * Sends a passenger's navigation agent to a target and raises OnReachedDestination once, on the
 * first frame its remaining distance falls within the stopping distance.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;

public class PassengerMove : MonoBehaviour
{
	public UnityEvent OnReachedDestination = new UnityEvent();
	bool isMoving;

	public void ResetDestination(Transform target)
	{
		GetComponent<NavMeshAgent>().SetDestination(target.position);
		isMoving = true;
	}

	void Update()
	{
		NavMeshAgent agent = GetComponent<NavMeshAgent>();
		if(isMoving && agent.remainingDistance <= agent.stoppingDistance)
		{
			isMoving = false;
			OnReachedDestination.Invoke();
		}
	}
}
