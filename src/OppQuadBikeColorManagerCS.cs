/*
 * Picks one of six materials at random and puts it on this object's MeshRenderer, never repeating
 * the material it applied last. OnEnable and Start both call ChooseRandomColor, so the object gets
 * a new pick each time it is re-enabled, and other code may also call the public method.
 * CurrentColor is the only state: it remembers the last pick so the next draw can skip it.
 */
using UnityEngine;

public class OppQuadBikeColorManagerCS : MonoBehaviour
{
public Material Mat1;
public Material Mat2;
public Material Mat3;
public Material Mat4;
public Material Mat5;
public Material Mat6;
/// <summary>
/// Stays 0 until the first pick, then holds 1 to 6 to name the MatN currently on the renderer.
/// </summary>
private int CurrentColor;

void Start ()
{
// On first activation Unity runs OnEnable before Start, so two picks happen at once and the second
// always differs from the first.
ChooseRandomColor();
}
void Update ()
{
}

void OnEnable()
{
ChooseRandomColor();
}

public void ChooseRandomColor(){

// Integer Random.Range excludes its upper bound, so Range(1,7) yields 1 to 6 and any of the six
// materials can come first.
if (CurrentColor == 0){
switch (Random.Range(1,7))
	{
	case 1:
	gameObject.GetComponent<MeshRenderer>().material = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	gameObject.GetComponent<MeshRenderer>().material = Mat2;
	CurrentColor = 2;
	break;
	case 3:
	gameObject.GetComponent<MeshRenderer>().material = Mat3;
	CurrentColor = 3;
	break;
	case 4:
	gameObject.GetComponent<MeshRenderer>().material = Mat4;
	CurrentColor = 4;
	break;
	case 5:
	gameObject.GetComponent<MeshRenderer>().material = Mat5;
	CurrentColor = 5;
	break;
	case 6:
	gameObject.GetComponent<MeshRenderer>().material = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 1){
// With a color already set, Range(1,6) yields 1 to 5, and the five cases list the other materials
// in order with the current one left out. For example, when CurrentColor is 3, a roll of 3 gives
// Mat4.
switch (Random.Range(1,6))
	{
	case 1:
	gameObject.GetComponent<MeshRenderer>().material = Mat2;
	CurrentColor = 2;
	break;
	case 2:
	gameObject.GetComponent<MeshRenderer>().material = Mat3;
	CurrentColor = 3;
	break;
	case 3:
	gameObject.GetComponent<MeshRenderer>().material = Mat4;
	CurrentColor = 4;
	break;
	case 4:
	gameObject.GetComponent<MeshRenderer>().material = Mat5;
	CurrentColor = 5;
	break;
	case 5:
	gameObject.GetComponent<MeshRenderer>().material = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 2){
switch (Random.Range(1,6))
	{
	case 1:
	gameObject.GetComponent<MeshRenderer>().material = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	gameObject.GetComponent<MeshRenderer>().material = Mat3;
	CurrentColor = 3;
	break;
	case 3:
	gameObject.GetComponent<MeshRenderer>().material = Mat4;
	CurrentColor = 4;
	break;
	case 4:
	gameObject.GetComponent<MeshRenderer>().material = Mat5;
	CurrentColor = 5;
	break;
	case 5:
	gameObject.GetComponent<MeshRenderer>().material = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 3){
switch (Random.Range(1,6))
	{
	case 1:
	gameObject.GetComponent<MeshRenderer>().material = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	gameObject.GetComponent<MeshRenderer>().material = Mat2;
	CurrentColor = 2;
	break;
	case 3:
	gameObject.GetComponent<MeshRenderer>().material = Mat4;
	CurrentColor = 4;
	break;
	case 4:
	gameObject.GetComponent<MeshRenderer>().material = Mat5;
	CurrentColor = 5;
	break;
	case 5:
	gameObject.GetComponent<MeshRenderer>().material = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 4){
switch (Random.Range(1,6))
	{
	case 1:
	gameObject.GetComponent<MeshRenderer>().material = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	gameObject.GetComponent<MeshRenderer>().material = Mat2;
	CurrentColor = 2;
	break;
	case 3:
	gameObject.GetComponent<MeshRenderer>().material = Mat3;
	CurrentColor = 3;
	break;
	case 4:
	gameObject.GetComponent<MeshRenderer>().material = Mat5;
	CurrentColor = 5;
	break;
	case 5:
	gameObject.GetComponent<MeshRenderer>().material = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 5){
switch (Random.Range(1,6))
	{
	case 1:
	gameObject.GetComponent<MeshRenderer>().material = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	gameObject.GetComponent<MeshRenderer>().material = Mat2;
	CurrentColor = 2;
	break;
	case 3:
	gameObject.GetComponent<MeshRenderer>().material = Mat3;
	CurrentColor = 3;
	break;
	case 4:
	gameObject.GetComponent<MeshRenderer>().material = Mat4;
	CurrentColor = 4;
	break;
	case 5:
	gameObject.GetComponent<MeshRenderer>().material = Mat6;
	CurrentColor = 6;
	break;
	}
}
else if (CurrentColor == 6){
switch (Random.Range(1,6))
	{
	case 1:
	gameObject.GetComponent<MeshRenderer>().material = Mat1;
	CurrentColor = 1;
	break;
	case 2:
	gameObject.GetComponent<MeshRenderer>().material = Mat2;
	CurrentColor = 2;
	break;
	case 3:
	gameObject.GetComponent<MeshRenderer>().material = Mat3;
	CurrentColor = 3;
	break;
	case 4:
	gameObject.GetComponent<MeshRenderer>().material = Mat4;
	CurrentColor = 4;
	break;
	case 5:
	gameObject.GetComponent<MeshRenderer>().material = Mat5;
	CurrentColor = 5;
	break;
	}
}

}

}
