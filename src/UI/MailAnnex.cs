/*
 * A component with no fields or methods of its own.
 */
using UnityEngine;

namespace UI
{
    public class MailAnnex : MonoBehaviour
    {
    }
}
