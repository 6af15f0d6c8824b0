/*
 * Declares two callback types without parameters, one for entering the clip area fully and one for
 * leaving it fully.
 */
using UnityEngine;
using System.Collections;
using ArrayList = System.Collections.ArrayList;
using Net;

public delegate void WorldMsgFullyEnteredClipAreaCallback();
public delegate void WorldMsgFullyLeftClipAreaCallback();
