/*
 * An empty component that adds no fields or messages of its own.
 */
using UnityEngine;

[System.SerializableAttribute()]
public class SkillOnGame : MonoBehaviour
{
}
