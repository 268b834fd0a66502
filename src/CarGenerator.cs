using UnityEngine;

/// <summary>
/// Places a traffic car, picked at random from its prefabs, on the track.
/// </summary>
public class CarGenerator : MonoBehaviour {

	public Transform[] carPrefabs;

	public void GenerateCar(Vector3 position, Vector3 eulerAngles)
	{
		Transform car = Instantiate(carPrefabs[Random.Range(0, carPrefabs.Length)], position, Quaternion.Euler(eulerAngles)) as Transform;
		car.parent = transform;
	}
}
