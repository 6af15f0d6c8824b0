/*
 * Declares delEventFinished, a delegate type that takes no arguments and returns nothing.
 */
using UnityEngine;

public delegate void delEventFinished();
