/*
 * Shows a hero's portrait inside a frame chosen by quality, with star, name and skill icons, and
 * switches the window between a small and a big scale. Init stores the hero and instance ids and
 * flags a reload when the hero id changes. OnEnable then builds the portrait, either at once
 * through Refresh or, in big-picture mode, one frame later through the _Refresh coroutine. The
 * instantiated portrait and the art key in _artPath are owned together: each path that destroys
 * the portrait also releases that texture through ResourceManager and clears the key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace UI
{
    public class HeroPicWindow : MonoBehaviour
    {
        public HeroInfoWindow _mHeroInfoWindow;
        public GameObject _mCoverGo;
        public HeroNameFrame _mHeroNameFrame;
        public List<GameObject> _mStarGo;
        public List<GameObject> _mSkillGo;
        private const float BIG_SCALE = 1.25f;
        /// <summary>
        /// 0 while the small scale applies and 1 after ShowBig; ShowBig and ShowSmall act only on
        /// the matching value, so repeated calls do not stack scales.
        /// </summary>
        private int _mWindowStatus;
        /// <summary>
        /// Set by Init when the hero id changes; it forces the next refresh to rebuild the portrait
        /// even if one already exists.
        /// </summary>
        private bool _mNeedReload = false;
        public GameObject _mPicModel;
        private GameObject _mPicGo;
        public GameObject _mBlur;
        private bool _mIsConvertPicToBig = false;
        /// <summary>
        /// -1 until Init. Reset restores -1 for both ids, so the next Init with any real id marks a
        /// reload.
        /// </summary>
        private int _mHeroId = -1;
        private long _mInstanceId = -1;
        /// <summary>
        /// Key of the art currently shown, kept so the same key can be passed to
        /// DeleteHeroArtTexture when the portrait is destroyed.
        /// </summary>
        private string _artPath = string.Empty;
        void Start()
        {
        }
        void OnEnable()
        {
            // Big-picture windows take the coroutine path, which builds the portrait one frame
            // after the frame sprite is set.
            if (_mIsConvertPicToBig)
            {
                StartCoroutine(_Refresh());
                return;
            }
            Refresh();
        }
        void OnDisable()
        {
            // Tearing the portrait down here leaves _mPicGo null, so the next OnEnable always
            // builds a fresh one and reloads the art.
            if (_mPicGo != null)
            {
                Destroy(_mPicGo);
                this._mPicGo = null;
                ResourceManager.GetInstance().DeleteHeroArtTexture(_artPath);
                _artPath = string.Empty;
                Resources.UnloadUnusedAssets();
            }
        }

        //启动时,会重刷一次,也有可能其他界面需要调用该方法刷新英雄显示
        public void Refresh()
        {
            UIHero _hero = null;
            // A set instance id reads the hero from the employ cache keyed by both ids; otherwise
            // the hero is looked up by id alone.
            if (_mInstanceId != -1)
            {
                _hero = UIEmploy.GetGlanceEmployHeroInfoFromCache(_mInstanceId, _mHeroId);
            }
            else
            {
                _hero = UIHero.GetHeroById(_mHeroId);
            }
            //设置框框 设置显示
            this._mCoverGo.GetComponent<UISprite>().spriteName = GetPicFrameNameByQuality(_hero.cb_quality);

            //该Art没有生成过 重新生成
            if (_mNeedReload || _mPicGo == null)
            {
                // Stars, name, skills and the small-mode status are only updated inside this
                // block, so a refresh that finds an existing portrait and no pending reload
                // changes only the frame sprite.
                if (_mPicGo != null)
                {
                    Destroy(_mPicGo);
                    this._mPicGo = null;
                    ResourceManager.GetInstance().DeleteHeroArtTexture(_artPath);
                    _artPath = string.Empty;
                    Resources.UnloadUnusedAssets();
                }
                // The copy is parented under this window with identity position and scale, so it
                // follows the window's own scaling by ShowBig and ShowSmall.
                this._mPicGo = Instantiate(_mPicModel) as GameObject;
                _mPicGo.transform.parent = transform;
                _mPicGo.transform.localPosition = Vector3.zero;
                _mPicGo.transform.localScale = Vector3.one;
                _mPicGo.transform.localRotation = this.gameObject.transform.localRotation;
                _mPicGo.GetComponent<UITexture>().mainTexture = TextureLoader.GetInstance().LoadArt(_hero.cb_Art);
                _mPicGo.GetComponent<UITexture>().MakePixelPerfect();
                // Portrait size follows the frame's scaled size minus 5: a frame 200 wide at x
                // scale 1.2 gives 240, so the texture is set 235 wide.
                float width = (_mCoverGo.GetComponent<UISprite>().width *_mCoverGo.transform.localScale.x);
                float height = (_mCoverGo.GetComponent<UISprite>().height * _mCoverGo.transform.localScale.y);
                _mPicGo.GetComponent<UITexture>().SetDimensions((int)width-5, (int)height-5);
                // Samples from 0.02 to 0.98 on both axes, trimming 2% of the art from each edge.
                _mPicGo.GetComponent<UITexture>().uvRect = new Rect(0.02f, 0.02f, 0.96f, 0.96f);

                _artPath = _hero.cb_Art;
                //刷新星级显示
                if (_mIsConvertPicToBig)
                {
                    // Big-picture mode shows the hero's current star value; small mode shows
                    // cb_star.
                    SetStars(_hero.mCurrentStar);
                }
                else
                {
                    SetStars(_hero.cb_star);
                }

                _mHeroNameFrame.Init(_hero.cb_monarch_id, _hero.cb_name, _hero.cb_quality, false, true);
                _mWindowStatus = 0;//默认是小图模式

                //设置技能
                SetSkills(_hero);
                _mNeedReload = false;
            }
        }
        /// <summary>
        /// Coroutine twin of Refresh for big-picture windows: it keeps the portrait at its
        /// pixel-perfect size with the full uv range and copies the window's world rotation. It
        /// also refreshes stars, name and skills on every run, not only on reload.
        /// </summary>
        IEnumerator _Refresh()
        {
            UIHero _hero = null;
            if (_mInstanceId != -1)
            {
                _hero = UIEmploy.GetGlanceEmployHeroInfoFromCache(_mInstanceId, _mHeroId);
            }
            else
            {
                _hero = UIHero.GetHeroById(_mHeroId);
            }
            //设置框框 设置显示
            this._mCoverGo.GetComponent<UISprite>().spriteName = GetPicFrameNameByQuality(_hero.cb_quality);
            yield return 1;
            //该Art没有生成过 重新生成
            if (_mNeedReload || _mPicGo == null)
            {
                if (_mPicGo != null)
                {
                    Destroy(_mPicGo);
                    this._mPicGo = null;
                    ResourceManager.GetInstance().DeleteHeroArtTexture(_artPath);
                    _artPath = string.Empty;
                }
                this._mPicGo = Instantiate(_mPicModel) as GameObject;
                _mPicGo.transform.parent = transform;
                _mPicGo.transform.localPosition = Vector3.zero;
                _mPicGo.transform.localScale = Vector3.one;
                _mPicGo.transform.localRotation = this.gameObject.transform.rotation;
                _mPicGo.GetComponent<UITexture>().mainTexture = TextureLoader.GetInstance().LoadArt(_hero.cb_Art);
                _mPicGo.GetComponent<UITexture>().MakePixelPerfect();
                _mPicGo.GetComponent<UITexture>().uvRect = new Rect(0f, 0f, 1f, 1f);
                _artPath = _hero.cb_Art;
                _mNeedReload = false;
            }
            //刷新显示
            SetStars(_hero.mCurrentStar);
            _mHeroNameFrame.Init(_hero.cb_monarch_id, _hero.cb_name, _hero.cb_quality, false, true);
            _mWindowStatus = 0;//默认是小图模式

            //设置技能
            SetSkills(_hero);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="instanceId"></param>
        /// <param name="id"></param>
        public void Init(long instanceId, int id,bool bigPic)
        {
            // Only a change of hero id triggers a reload; a new instance id with the same hero id
            // keeps the existing portrait art.
            if (_mHeroId != id)
            {
                _mNeedReload = true;
            }
            _mHeroId = id;
            _mInstanceId = instanceId;
            _mWindowStatus = 0;
            _mIsConvertPicToBig = bigPic;
            // The click handler is attached only when bigPic is true; a later call with false
            // leaves any earlier handler in place.
            if (_mIsConvertPicToBig)
            {//设置点击事件 点击显示大图
                UIEventListener.Get(_mCoverGo).onClick = OnPicClick;
            }
        }
        public void Reset()
        {
            _mHeroId = -1;
            _mInstanceId = -1;
        }
        /// <summary>
        /// Icon slots 0 to 3 show skill entries 0, 2, 3 and 4; entry 1 is not shown, and the hero
        /// needs at least five skill entries.
        /// </summary>
        void SetSkills(UIHero hero)
        {
            _mSkillGo[0].GetComponent<UISprite>().spriteName = hero.mArrayHeroSkillInfo[0].mIcon;
            _mSkillGo[1].GetComponent<UISprite>().spriteName = hero.mArrayHeroSkillInfo[2].mIcon;
            _mSkillGo[2].GetComponent<UISprite>().spriteName = hero.mArrayHeroSkillInfo[3].mIcon;
            _mSkillGo[3].GetComponent<UISprite>().spriteName = hero.mArrayHeroSkillInfo[4].mIcon;
        }
        #region Smooth Change Pic 
        //按下图标处理
        void OnPicClick(GameObject go)
        {
            // Toggles the owning HeroInfoWindow between its small and big picture states and shows
            // or hides the optional blur object to match; any other status is ignored.
            if (_mHeroInfoWindow._mStatus == HeroInfoWindow.HeroInfoWindowStatus.ENUM_PIC)//如果当前状态是小图模式，转换成大图
            {
                _mHeroInfoWindow.ConvertToStatus(HeroInfoWindow.HeroInfoWindowStatus.ENUM_PIC_BIG);
                if (_mBlur != null)
                {
                    _mBlur.SetActive(true);
                }

            }
            else if (_mHeroInfoWindow._mStatus == HeroInfoWindow.HeroInfoWindowStatus.ENUM_PIC_BIG)//如果当前状态是大图模式，转换成小图
            {
                _mHeroInfoWindow.ConvertToStatus(HeroInfoWindow.HeroInfoWindowStatus.ENUM_PIC);
                if (_mBlur != null)
                {
                    _mBlur.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 大图变小图的比例
        /// </summary>
        /// <returns></returns>
        public Vector3 GetBigToSmallScale()
        {
            return new Vector3(0.66f, 0.66f, 1f);
        }
        /// <summary>
        /// 小图变大图的比例
        /// </summary>
        /// <returns></returns>
        public Vector3 GetSmallToBigScale()
        {
            // The big scale makes the portrait's height span the x component of
            // ScreenAdjust.ScreenSize: a 640-high texture and a value of 1280 give a uniform scale
            // of 2. _mPicGo must already exist.
            float h = _mPicGo.GetComponent<UITexture>().height;
            float d = ScreenAdjust.ScreenSize.x;
            float s = d / h ;
            Vector3 v = new Vector3(s, s, 1f);
            return v;
            
        }
        public void ShowBig()
        {
            if (_mWindowStatus == 0)
            {
                transform.localScale = GetSmallToBigScale();
                _mWindowStatus = 1;
            }

        }
        public void ShowSmall()
        {
            if (_mWindowStatus == 1)
            {
                transform.localScale = GetBigToSmallScale();
                _mWindowStatus = 0;
            }
        }
        #endregion

        /// <summary>
        /// 根据品阶获得图片框的资源名
        /// </summary>
        /// <param name="qualityId"></param>
        /// <returns></returns>
        public string GetPicFrameNameByQuality(int qualityId)
        {
            // Qualities 2–3, 4–6 and 7–11 share a frame each; quality 1 and any value outside 1–12
            // use the first frame.
            string resName = string.Empty;
            switch (qualityId)
            {
                case 1://灰色
                    resName = "UI_3gongge_hero_1";
                    break;
                case 2://白色
                case 3:
                    resName = "UI_3gongge_hero_2";
                    break;
                case 4://绿色
                case 5:
                case 6://金色
                    resName = "UI_3gongge_hero_3";
                    break;
                case 7://紫色
                case 8:
                case 9:
                case 10:
                case 11:
                    resName = "UI_3gongge_hero_4";
                    break;
                case 12://橙色
                    resName = "UI_3gongge_hero_5";
                    break;
                default:
                    resName = "UI_3gongge_hero_1";
                    break;
            }
            return resName;
        }
        /// <summary>
        /// 根据完成度初始化星级显示
        /// </summary>
        /// <param name="star"></param>
        private void SetStars(int star)
        {
            // Clamps the count to 1–5: a star value of 7 lights 5 stars, and 0 or a negative value
            // lights 1. _mStarGo must hold at least five objects.
            int showStarCount = 0;
            if (star > 5)
            {
                showStarCount = 5;
            }
            else if (star < 1)
            {
                showStarCount = 1;
            }
            else
            {
                showStarCount = star;
            }
            for (int i = 0; i < showStarCount; i++)
            {
                _mStarGo[i].SetActive(true);
            }
            for (int i = showStarCount; i < 5; i++)
            {
                _mStarGo[i].SetActive(false);
            }
        }
    }
}
