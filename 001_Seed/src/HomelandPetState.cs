/// <summary>
/// States of a HomelandPetItem. UnSelect, Guarding and Occupation are the numbers the pet
/// frames map the server's pet status to (0, 2, 3).
/// </summary>
public class HomelandPetState
{
	public const int UnSelect = 0;
	public const int Select = 1;
	public const int Guarding = 2;
	public const int Occupation = 3;
	public const int Add = 4;		//an empty slot
}
