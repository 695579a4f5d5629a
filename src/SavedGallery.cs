/*
 * Keeps per-photo unlocked flags and their prices as parallel public arrays.
 */
using UnityEngine;

public class SavedGallery : MonoBehaviour
{
	public bool[] unlockedPhotos;
	public int[] photoPrices;
}
