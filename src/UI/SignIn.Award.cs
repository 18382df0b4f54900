/*
 * Rebuilds the sign-in grid as a coroutine, making one icon per sign-in record each frame and
 * choosing each icon's mask from lastSign and signState.
 */
using System.Collections;
using UnityEngine;

namespace UI
{
    public partial class SignIn
    {
        /// <summary>
        /// Icons from an earlier run are destroyed through dictSignl before any new one is made,
        /// and the template is hidden so only the clones show.
        /// </summary>
        IEnumerator _CreateSignInfoAward()
        {
            foreach (SignInIcon old in dictSignl.Values)
            {
                Destroy(old.gameObject);
            }
            dictSignl.Clear();
            signIcon.gameObject.SetActive(false);
            foreach (UISign sign in StaticData.signData)
            {
                GameObject go = NGUITools.AddChild(Grid_SignIn.gameObject, signIcon.gameObject);
                go.SetActive(true);
                go.name = sign.id.ToString();
                SignInIcon icon = go.GetComponent<SignInIcon>();
                icon.id = sign.id;
                // Type 1 is a hero, type 0 with RUid 2 is ruby, and any other record is goods.
                SignInIcon.Type type = sign.type == 1 ? SignInIcon.Type.HERO : (sign.type == 0 && sign.RUid == 2 ? SignInIcon.Type.RUBY : SignInIcon.Type.GOODS);
                icon.Init(type, sign.itemId, sign.itemCnt, sign.award);
                // With lastSign 3: ids 1 and 2 are blank; id 3 is purple at signState 1 and blank
                // otherwise; id 4 is yellow only at signState 0; the rest get no mask.
                if (sign.id < lastSign || (sign.id == lastSign && signState != 1))
                {
                    icon.SetMaskColor(SignInIcon.MaskType.BLANK);
                }
                else if (sign.id == lastSign && signState == 1)
                {
                    icon.SetMaskColor(SignInIcon.MaskType.PURPLE);
                }
                else if (sign.id == lastSign + 1 && signState == 0)
                {
                    icon.SetMaskColor(SignInIcon.MaskType.YELLOW);
                }
                else
                {
                    icon.SetMaskColor(SignInIcon.MaskType.NONE);
                }
                UIEventListener.Get(go).onClick = OnClickItem;
                dictSignl[sign.id] = icon;
                // Yields one frame per icon, so the grid is repositioned only after the last icon
                // is built.
                yield return null;
            }
            Grid_SignIn.repositionNow = true;
        }
    }
}
