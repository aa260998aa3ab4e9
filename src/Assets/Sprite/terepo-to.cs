/*
 * Teleports this object when it enters trigger zones tagged Terepo-to1 to Terepo-to6, and keeps a
 * streak count in index that three sign sprites display. Tags 1 to 3 send it to a random one of
 * teleportPositions 0 to 2, and tags 4 to 6 to one of 3 to 5. Tags 1, 5 and 6 add to the streak,
 * while tags 2, 3 and 4 reset it. When the streak is 8, the next teleport goes to position 0 or 3
 * by the player's facing, shows bgExit on that side, and sets the matching PlayerContoroller flag.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    [SerializeField] private GameObject[] exitNumber;
    [SerializeField] private Sprite[] Hajimenn;
    public TeleportData[] teleportMappings;
    /// <summary>
    /// Needs at least six entries; 0 and 3 also serve as the exit destinations.
    /// </summary>
    public Vector2[] teleportPositions;
    [SerializeField] private GameObject _player;
    private SpriteRenderer A_hajimennRenderer;
    private SpriteRenderer B_hajimennRenderer;
    private SpriteRenderer C_hajimennRenderer;
    private PlayerContoroller _playerController;
    [SerializeField] private GameObject bgExitRight;
    [SerializeField] private GameObject bgExitLeft;
    [SerializeField] private Sprite bgExit;

    private int index;
    int _dice;
    void Start()
    {
        A_hajimennRenderer = exitNumber[0].GetComponent<SpriteRenderer>();
        B_hajimennRenderer = exitNumber[1].GetComponent<SpriteRenderer>();
        C_hajimennRenderer = exitNumber[2].GetComponent<SpriteRenderer>();
        _playerController = _player.GetComponent<PlayerContoroller>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Terepo-to1") ||
            collision.gameObject.CompareTag("Terepo-to2") ||
            collision.gameObject.CompareTag("Terepo-to3"))
        {
            if (index != 8)
            {
                // The integer Random.Range excludes its upper bound, so this picks 0, 1 or 2.
                _dice = Random.Range(0, 3);
            }
            else
            {
                // PlayerContoroller clears flipX when moving right, so false means the right-hand
                // exit.
                if (_player.GetComponent<SpriteRenderer>().flipX == false)
                {
                    _dice = 0;
                    bgExitRight.GetComponent<SpriteRenderer>().sprite = bgExit;
                    _playerController.right = true;
                }
                else
                {
                    _dice = 3;
                    bgExitLeft.GetComponent<SpriteRenderer>().sprite = bgExit;
                    _playerController.left = true;
                }
            }
            // The Vector2 converts with z set to 0.
            transform.position = teleportPositions[_dice];
        }
        if (collision.gameObject.CompareTag("Terepo-to4") ||
            collision.gameObject.CompareTag("Terepo-to5") ||
            collision.gameObject.CompareTag("Terepo-to6"))
        {
            if (index != 8)
            {
                _dice = Random.Range(3, 6);
            }
            else
            {
                if(_player.GetComponent<SpriteRenderer>().flipX == false)
                {
                    _dice = 0;
                    bgExitRight.GetComponent<SpriteRenderer>().sprite = bgExit;
                    _playerController.right = true;
                }
                else
                {
                    _dice = 3;
                    bgExitLeft.GetComponent<SpriteRenderer>().sprite = bgExit;
                    _playerController.left = true;
                }
            }
            transform.position = teleportPositions[_dice];
        }
        // This runs after the teleport, using the tag of the zone just entered; other triggers
        // leave index unchanged but still reassign the signs.
        if (collision.gameObject.CompareTag("Terepo-to1") ||
            collision.gameObject.CompareTag("Terepo-to5") ||
            collision.gameObject.CompareTag("Terepo-to6"))
        {
            index++;
        }
        else if (collision.gameObject.CompareTag("Terepo-to4") ||
            collision.gameObject.CompareTag("Terepo-to2") ||
            collision.gameObject.CompareTag("Terepo-to3"))
        {
            index = 0;
        }
        Debug.Log(index);

        // For example, after three Terepo-to1 entries in a row, index is 3 and all three signs
        // show Hajimenn[3].
        A_hajimennRenderer.sprite = Hajimenn[index];
        B_hajimennRenderer.sprite = Hajimenn[index];
        C_hajimennRenderer.sprite = Hajimenn[index];
    }

    [System.Serializable]
    public class TeleportData
    {
        public string tagName;
    }

}
