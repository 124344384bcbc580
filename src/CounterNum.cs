//Counts a Text up to its number, as UICrash does
[System.SerializableAttribute()]
public class CounterNum : UICrash
{
}
