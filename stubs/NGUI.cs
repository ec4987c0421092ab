// Stand-in for NGUI's UISprite, which can't be had here: a type only, held by BikeData and CharacterData.
using UnityEngine;

public class UISprite : MonoBehaviour
{
}
