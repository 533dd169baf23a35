/*
 * Ranks Bronze through MeltDown, valued 0 to 3 by declaration order.
 */
using UnityEngine;

public enum NukeRating {Bronze, Silver, Gold, MeltDown};
