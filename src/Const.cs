/*
 * Declares an empty class with no fields or methods.
 */
using UnityEngine;

public class Const
{

}
