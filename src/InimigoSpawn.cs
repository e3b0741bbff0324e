using UnityEngine;

public class InimigoSpawn : MonoBehaviour
{
    /// <summary>
    /// Unity creates components itself; put setup in Start, not here.
    /// </summary>
    public InimigoSpawn()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
