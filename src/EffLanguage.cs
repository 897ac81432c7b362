/*
 * Holds one SpriteRenderer reference set in the inspector.
 */
using UnityEngine;

public class EffLanguage : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;

}
