/*
 * Declares DeviceInfo_IOS as an empty class with no members.
 */
using UnityEngine;

public class DeviceInfo_IOS
{
   
}
