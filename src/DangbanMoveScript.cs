using UnityEngine;

public class DangbanMoveScript : MonoBehaviour
{
    public GameObject dangban;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so once AGE passes 6 the object is pinned at y = 130 from then on.
        if (PlayerPrefs.GetInt("AGE") > 6)
        {
            Vector3 newPosition = dangban.transform.position;
            newPosition.y = 130f;
            dangban.transform.position = newPosition;
        }
    }
}
