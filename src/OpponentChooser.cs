/*
 * At Start, activates one of six opponent groups chosen at random and leaves the others as they
 * are.
 */
using UnityEngine;

public class OpponentChooser : MonoBehaviour
{
public  GameObject OpponentGroup1, OpponentGroup2, OpponentGroup3, OpponentGroup4, OpponentGroup5, OpponentGroup6;

void Start()
{
// Range(1,7) excludes 7, so each group has a one-in-six chance.
switch(Random.Range(1, 7)){
case 1:
OpponentGroup1.SetActive(true);
break;
case 2:
OpponentGroup2.SetActive(true);
break;
case 3:
OpponentGroup3.SetActive(true);
break;
case 4:
OpponentGroup4.SetActive(true);
break;
case 5:
OpponentGroup5.SetActive(true);
break;
case 6:
OpponentGroup6.SetActive(true);
break;
}
}
}
