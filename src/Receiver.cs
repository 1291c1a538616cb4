/*
 * Declares an empty class with no members.
 */
using Cross.Android;
using UnityEngine;

public class Receiver
{
}
