/*
 * MonoBehaviour Door that only declares a private Animator field; it defines no behaviour.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;

public class Door : MonoBehaviour
{

    private Animator animator;

}
