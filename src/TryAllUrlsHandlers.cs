using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TryAllUrls calls this with the first WWW that answered without error.
/// </summary>
public delegate void OneSuccessedHandler(WWW www);

/// <summary>
/// TryAllUrls calls this with every failed WWW, in the order tried, when none answered.
/// </summary>
public delegate void AllFailedHandler(List<WWW> wwws);
