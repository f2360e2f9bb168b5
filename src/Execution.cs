using System.Collections;
using UnityEngine;

//extentention pattern exmaple
public class ExecutionTest : MonoBehaviour {
	public IEnumerator coroutine;

    //start testing extensions
	void Start()
	{
		Debug.Log("entered start");
		Do().Test1(5.0f).Test2(5.0f);
	}

    //not in use
    void Update()
    {
        
    }

   //just a function returnn this ExecutionTest object
    public ExecutionTest Do()
    {
		Debug.Log("entered do");
        return this;
    }
}

//extention class
public static class Execution
{
	//extension function
	public static ExecutionTest Test1(this ExecutionTest exec, float duration)
	{
		Debug.Log("called test1");
		 // MoveNext is pumped outside Unity's scheduler, so WaitForSeconds is only yielded as a
		 // value and never waits. Both log lines print right away.
		 var coroutine = test1(duration);
		while (coroutine.MoveNext())
		{
		}
		return exec;
	}

	//function that is triggered by extension function
	static IEnumerator test1(float duration)
    {
		Debug.Log("test1 start");
        yield return new WaitForSeconds(duration);
		Debug.Log("test1 end");
    }

	//other extension function
	public static ExecutionTest Test2(this ExecutionTest exec, float duration)
	{
		Debug.Log("called test2");
		var coroutine = test2(duration);
		while (coroutine.MoveNext())
		{
		}
		return exec;
	}

	//function that is triggered by extension function
	static IEnumerator test2(float duration)
	{
		Debug.Log("test2 start");
		yield return new WaitForSeconds(duration);
		Debug.Log("test2 end");
	}
}
