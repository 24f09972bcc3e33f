/*
 * Marks the level's end. Awake caches the parent LevelControl and the x of its EndPos child, and
 * hides Text001. A Player contact then finishes the level unless the level has already failed;
 * LevelControl reads GetEndX in Start, after this Awake.
 */
using UnityEngine;
using PigeonCoopToolkit.Utillities;

public class EndObject : MonoBehaviour
{
    private LevelControl levelControl;
    private float endX;

    void Awake()
    {
        levelControl = transform.parent.GetComponent<LevelControl>();
        endX = transform.Find("EndPos").position.x;
        transform.Find("Text001").gameObject.SetActive(false);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag(Tags.Player))
        {
            if (!levelControl.HaveFailed)
            {
                Debug.LogError("通关~~~~~~");
                levelControl.FinishLevel();
            }
        }
    }

    public float GetEndX()
    {
        return endX;
    }
}
