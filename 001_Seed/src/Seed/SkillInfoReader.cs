/*
 * Loads skill definitions from the "skillInfo" text asset inside an asset bundle and parses its
 * XML on a background thread into a dictionary of SSkillInfo keyed by skill id. Parse opens the
 * bundle and hands the raw bytes to a worker thread. That thread builds an XmlDocument and calls
 * ParseSkillInfo, which walks each skillInfo element and passes its parts to ParseSkillEffectInfo
 * and ParseAniInfo; those in turn use ParseEffectInfo and ParseBoxCollisonInfo for nested effects
 * and hit boxes. Scalar fields are read with SelectSingleNode(...).InnerText and parsed, so a
 * missing required element throws instead of falling back to a default. Completion is signalled
 * only by SkillInfoManager.skillInfoHasBeenLoaded becoming 1, so the dictionary should not be read
 * before that.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using  System.Collections.Generic;
using UnityEngine;

namespace Seed
{
	/// <summary>
	/// The Class reads skill info.
	/// </summary>
	class SkillInfoReader
	{
		public SkillInfoReader()
		{
		}

		/// <summary>
		/// Fills boxCollisionInfo from one SBoxCollisionInfo element, or does nothing when the
		/// element is null, which leaves a collision info with no boxes. Boxes are stored as
		/// parallel lists indexed by each child's "number" attribute, not by document order.
		/// </summary>
		public void ParseBoxCollisonInfo(XmlNode boxCollisionNode, SBoxCollisionInfo boxCollisionInfo)
		{
			if (boxCollisionNode != null)
			{	

				// The count of parentNameList elements sets how many boxes there are; the other
				// eight element kinds only fill slots within that count.
				XmlNodeList xmlParentNodeList = boxCollisionNode.SelectNodes("parentNameList");
				XmlNodeList xmlParentPosList = boxCollisionNode.SelectNodes("parentPos");
				XmlNodeList xmlLocalPosList = boxCollisionNode.SelectNodes("localPos");
				XmlNodeList xmlBoxSizeList = boxCollisionNode.SelectNodes("boxSize");
				XmlNodeList xmlStartTimeList = boxCollisionNode.SelectNodes("startTime");
				XmlNodeList xmlLengthTimeList = boxCollisionNode.SelectNodes("lengthTime");
				XmlNodeList xmlAttackCountList = boxCollisionNode.SelectNodes("attackCount");
				XmlNodeList xmlAttackStepTimeList = boxCollisionNode.SelectNodes("attackStepTime");
				XmlNodeList xmlIsStaticList = boxCollisionNode.SelectNodes("isStatic");

				// Unlike the per-box lists, isUseLastHurt and lastHurtSkillId are required
				// whenever the collision element exists: a missing child makes SelectSingleNode
				// return null and InnerText throw.
				XmlNode hurtNode = boxCollisionNode.SelectSingleNode("isUseLastHurt");
				string isUseLastHurtText = hurtNode.InnerText;
				boxCollisionInfo.isUseLastHurt = bool.Parse(isUseLastHurtText);

				XmlNode lastHurtIdNode = boxCollisionNode.SelectSingleNode("lastHurtSkillId");
				string lastHurtSkillIdText = lastHurtIdNode.InnerText;
				boxCollisionInfo.lastHurtSkillId = int.Parse(lastHurtSkillIdText);

				// Pre-sizes every list to the same length with default values so the loops below
				// can assign by index in any order; a box with no startTime element, for example,
				// keeps 0.0f. With two parentNameList elements all nine lists get two slots, valid
				// numbers are 0 and 1, and any other number throws ArgumentOutOfRangeException
				// from the list indexer. The lists are appended to, not cleared, so each call
				// expects a freshly created info object, which every caller here passes.
				for (int i = 0; i < xmlParentNodeList.Count; ++i)
				{
					boxCollisionInfo.parentNameList.Add(String.Empty);
					boxCollisionInfo.boxSizeList.Add(Vector3.zero);
					boxCollisionInfo.localPosList.Add(Vector3.zero);
					boxCollisionInfo.parentPosList.Add(Vector3.zero);
					boxCollisionInfo.startTimeList.Add(0.0f);
					boxCollisionInfo.lengthTimeList.Add(0.0f);
					boxCollisionInfo.attackCountList.Add(0);
					boxCollisionInfo.attackStepTimeList.Add(0.0f);
					boxCollisionInfo.isStaticList.Add(false);
				}

				// A duplicate number overwrites the earlier slot; a missing number attribute gives
				// an empty string, and int.Parse then throws.
				foreach (XmlNode xmlParentNode in xmlParentNodeList)
				{
					XmlElement e = xmlParentNode as XmlElement;
					string attributeNum = e.GetAttribute("number");
					int num = int.Parse(attributeNum);
					boxCollisionInfo.parentNameList[num] = xmlParentNode.InnerText;
				}

				foreach (XmlNode xmlParentPos in xmlParentPosList)
				{
					XmlElement e = xmlParentPos as XmlElement;
					string attributeNum = e.GetAttribute("number");

					// Vectors are stored as text like "(1.5,0,2)": the parentheses are trimmed,
					// the rest is split on commas and the first three parts are parsed as x, y, z,
					// giving Vector3(1.5, 0, 2). Fewer than three parts throws
					// IndexOutOfRangeException, and extra parts are ignored.
					string parentPos = xmlParentPos.InnerText;
					parentPos = parentPos.TrimStart(new char[]{'('});
					parentPos = parentPos.TrimEnd(new char[]{')'});
					string[] strValues = parentPos.Split(new char[]{','});

					int num = int.Parse(attributeNum);
					// float.Parse uses the thread's current culture. The worker thread in Parse uses
					// the invariant culture, so "1.5" reads the same under any system locale.
					boxCollisionInfo.parentPosList[num] = new Vector3(float.Parse(strValues[0]), float.Parse(strValues[1]), float.Parse(strValues[2]));
				}

				// localPos and boxSize use the same "(x,y,z)" text format and number-indexed slots
				// as parentPos.
				foreach (XmlNode xmlLocalPos in xmlLocalPosList)
				{
					XmlElement e = xmlLocalPos as XmlElement;
					string attributeNum = e.GetAttribute("number");

					string localPos = xmlLocalPos.InnerText;
					localPos = localPos.TrimStart(new char[]{'('});
					localPos = localPos.TrimEnd(new char[]{')'});
					string[] strValues = localPos.Split(new char[]{','});

					int num = int.Parse(attributeNum);
					boxCollisionInfo.localPosList[num] = new Vector3(float.Parse(strValues[0]), float.Parse(strValues[1]), float.Parse(strValues[2]));
				}

				foreach (XmlNode xmlBoxSize in xmlBoxSizeList)
				{
					XmlElement e = xmlBoxSize as XmlElement;
					string attributeNum = e.GetAttribute("number");

					string size = xmlBoxSize.InnerText;
					size = size.TrimStart(new char[]{'('});
					size = size.TrimEnd(new char[]{')'});
					string[] strValues = size.Split(new char[]{','});

					int num = int.Parse(attributeNum);
					boxCollisionInfo.boxSizeList[num] = new Vector3(float.Parse(strValues[0]), float.Parse(strValues[1]), float.Parse(strValues[2]));
				}

				// The remaining per-box values are single numbers or booleans, each written into
				// the slot named by its number attribute; bool.Parse accepts "true" or "false" in
				// any letter case.
				foreach (XmlNode xmlNode in xmlStartTimeList)
				{
					XmlElement e = xmlNode as XmlElement;
					string attributeNum = e.GetAttribute("number");
					string text = xmlNode.InnerText;

					int num = int.Parse(attributeNum);
					boxCollisionInfo.startTimeList[num] = float.Parse(text);
				}

				foreach (XmlNode xmlNode in xmlLengthTimeList)
				{
					XmlElement e = xmlNode as XmlElement;
					string attributeNum = e.GetAttribute("number");
					string text = e.InnerText;

					int num = int.Parse(attributeNum);
					boxCollisionInfo.lengthTimeList[num] = float.Parse(text);
				}

				foreach (XmlNode xmlNode in xmlAttackCountList)
				{
					XmlElement e = xmlNode as XmlElement;
					string attributeNum = e.GetAttribute("number");
					string text = e.InnerText;

					int num = int.Parse(attributeNum);
					boxCollisionInfo.attackCountList[num] = int.Parse(text);
				}

				foreach (XmlNode xmlNode in xmlAttackStepTimeList)
				{
					XmlElement e = xmlNode as XmlElement;
					string attributeNum = e.GetAttribute("number");
					string text = e.InnerText;

					int num = int.Parse(attributeNum);
					boxCollisionInfo.attackStepTimeList[num] = float.Parse(text);
				}

				foreach (XmlNode xmlNode in xmlIsStaticList)
				{
					XmlElement e = xmlNode as XmlElement;
					string attributeNum = e.GetAttribute("number");
					string text = e.InnerText;

					int num = int.Parse(attributeNum);
					boxCollisionInfo.isStaticList[num] = bool.Parse(text);
				}



			}
		}

		/// <summary>
		/// Builds an SEffectInfo from each SEffectInfo element and stores it as the skill's single
		/// skillEffect, so when there are several elements only the last one is kept; an empty list
		/// leaves skillEffect untouched. Field reading matches ParseEffectInfo; only the
		/// destination of the result differs.
		/// </summary>
		public void ParseSkillEffectInfo(XmlNodeList effectNodeList, SSkillInfo skillInfo)
		{
			foreach (XmlNode xmlNode in effectNodeList)
			{
				XmlElement e = xmlNode as XmlElement;


                SEffectInfo effectInfo = new SEffectInfo();

				string effectName = xmlNode.SelectSingleNode("effectName").InnerText;
				effectInfo.effectName = effectName;
				
				string resoureName = xmlNode.SelectSingleNode("resName").InnerText;
				effectInfo.resName = resoureName;
				
				string isAutoDestroy = xmlNode.SelectSingleNode("isAutoDestroy").InnerText;
				effectInfo.isAutoDestroy = bool.Parse(isAutoDestroy);
				
				string destroyTime = xmlNode.SelectSingleNode("destroyTime").InnerText;
				effectInfo.destroyTime = float.Parse(destroyTime);
				
				string showLevel = xmlNode.SelectSingleNode("showLevel").InnerText;
				effectInfo.showLevel = int.Parse(showLevel);

				string hookType = xmlNode.SelectSingleNode("hookType").InnerText;
				// hookType codes 1 to 4 map to HOOK, DEFINE, HOOKFOLLOW and DEFINEFOLLOW; any
				// other number leaves hookType at the value a new SEffectInfo starts with.
				switch(int.Parse(hookType))
				{
					case 1: effectInfo.hookType = SEffectInfo.EffecthookType.HOOK; break;
					case 2: effectInfo.hookType = SEffectInfo.EffecthookType.DEFINE; break;
					case 3: effectInfo.hookType = SEffectInfo.EffecthookType.HOOKFOLLOW; break;
					case 4: effectInfo.hookType = SEffectInfo.EffecthookType.DEFINEFOLLOW; break;
				default:
				break;
				}

				string lockType = xmlNode.SelectSingleNode("lockType").InnerText;
				// Unlike hookType, an unrecognised lockType code is not left alone but set to
				// NONE, so 0 or 6 both give NONE.
				switch(int.Parse(lockType))
				{
					case 1: effectInfo.lockType = SEffectInfo.EffecLockType.TARGETPOSITION; break;
					case 2: effectInfo.lockType = SEffectInfo.EffecLockType.TARGETDIRECTION; break;
					case 3: effectInfo.lockType = SEffectInfo.EffecLockType.TARGETTRACK; break;
					case 4: effectInfo.lockType = SEffectInfo.EffecLockType.PLAYERTRACK; break;
					case 5: effectInfo.lockType = SEffectInfo.EffecLockType.TARGETFOLLOW; break;
				default:
					effectInfo.lockType = SEffectInfo.EffecLockType.NONE; break;
				}
				
				string hookName = xmlNode.SelectSingleNode("hookName").InnerText;
				effectInfo.hookName = hookName;
				
				// definePos uses the same "(x,y,z)" format as the box positions and must have at
				// least three comma-separated parts.
				string definepos = xmlNode.SelectSingleNode("definePos").InnerText;
				definepos = definepos.TrimStart(new char[]{'('});
				definepos = definepos.TrimEnd(new char[]{')'});
				string[] strValues = definepos.Split(new char[]{','});
				effectInfo.definePos = new Vector3(float.Parse(strValues[0]), float.Parse(strValues[1]), float.Parse(strValues[2]));
				
				string speed = xmlNode.SelectSingleNode("speed").InnerText;
				effectInfo.speed = float.Parse(speed);
				
				string distance = xmlNode.SelectSingleNode("distance").InnerText;
				effectInfo.distance = float.Parse(distance);

				string isCollisionDestroy = xmlNode.SelectSingleNode("isCollisionDestroy").InnerText;
				effectInfo.isCollisionDestroy = bool.Parse(isCollisionDestroy);

				SBoxCollisionInfo boxCollisionInfo = new SBoxCollisionInfo();
				// The SBoxCollisionInfo child is optional: when it is absent, SelectSingleNode
				// gives null and ParseBoxCollisonInfo leaves the new info empty, but the info is
				// still attached to the effect.
				XmlNode boxCollisionNode = xmlNode.SelectSingleNode("SBoxCollisionInfo");
				ParseBoxCollisonInfo(boxCollisionNode, boxCollisionInfo);
				effectInfo.boxCollisionInfo = boxCollisionInfo;
				
				string isBreakDestory = xmlNode.SelectSingleNode("isBreakDestory").InnerText;
				effectInfo.isBreakDestory = bool.Parse(isBreakDestory);

				string soundName = xmlNode.SelectSingleNode("soundName").InnerText;
				effectInfo.soundName = soundName;
				
				skillInfo.skillEffect = effectInfo;
			}
		}
		
		/// <summary>
		/// Same parsing as ParseSkillEffectInfo, but each effect is routed to one of the
		/// animation's four effect slots by its "name" attribute.
		/// </summary>
		public void ParseEffectInfo(XmlNodeList effectNodeList, SAnimationInfo aniInfo)
		{						
			foreach (XmlNode xmlNode in effectNodeList)
			{
				XmlElement e = xmlNode as XmlElement;


				SEffectInfo effectInfo = new SEffectInfo();

				string effectName = xmlNode.SelectSingleNode("effectName").InnerText;
				effectInfo.effectName = effectName;
				
				string resoureName = xmlNode.SelectSingleNode("resName").InnerText;
				effectInfo.resName = resoureName;
				
				string isAutoDestroy = xmlNode.SelectSingleNode("isAutoDestroy").InnerText;
				effectInfo.isAutoDestroy = bool.Parse(isAutoDestroy);
				
				string destroyTime = xmlNode.SelectSingleNode("destroyTime").InnerText;
				effectInfo.destroyTime = float.Parse(destroyTime);
				
				string showLevel = xmlNode.SelectSingleNode("showLevel").InnerText;
				effectInfo.showLevel = int.Parse(showLevel);

				string hookType = xmlNode.SelectSingleNode("hookType").InnerText;
				switch(int.Parse(hookType))
				{
					case 1: effectInfo.hookType = SEffectInfo.EffecthookType.HOOK; break;
					case 2: effectInfo.hookType = SEffectInfo.EffecthookType.DEFINE; break;
					case 3: effectInfo.hookType = SEffectInfo.EffecthookType.HOOKFOLLOW; break;
					case 4: effectInfo.hookType = SEffectInfo.EffecthookType.DEFINEFOLLOW; break;
				default:
				break;
				}
				
				string lockType = xmlNode.SelectSingleNode("lockType").InnerText;
				switch(int.Parse(lockType))
				{
					case 1: effectInfo.lockType = SEffectInfo.EffecLockType.TARGETPOSITION; break;
					case 2: effectInfo.lockType = SEffectInfo.EffecLockType.TARGETDIRECTION; break;
					case 3: effectInfo.lockType = SEffectInfo.EffecLockType.TARGETTRACK; break;
					case 4: effectInfo.lockType = SEffectInfo.EffecLockType.PLAYERTRACK; break;
					case 5: effectInfo.lockType = SEffectInfo.EffecLockType.TARGETFOLLOW; break;
				default:
					effectInfo.lockType = SEffectInfo.EffecLockType.NONE; break;
				}
				
				string hookName = xmlNode.SelectSingleNode("hookName").InnerText;
				effectInfo.hookName = hookName;
				
				string definepos = xmlNode.SelectSingleNode("definePos").InnerText;
				definepos = definepos.TrimStart(new char[]{'('});
				definepos = definepos.TrimEnd(new char[]{')'});
				string[] strValues = definepos.Split(new char[]{','});
				effectInfo.definePos = new Vector3(float.Parse(strValues[0]), float.Parse(strValues[1]), float.Parse(strValues[2]));
				
				string speed = xmlNode.SelectSingleNode("speed").InnerText;
				effectInfo.speed = float.Parse(speed);
				
				string distance = xmlNode.SelectSingleNode("distance").InnerText;
				effectInfo.distance = float.Parse(distance);

				string isCollisionDestroy = xmlNode.SelectSingleNode("isCollisionDestroy").InnerText;
				effectInfo.isCollisionDestroy = bool.Parse(isCollisionDestroy);

				SBoxCollisionInfo boxCollisionInfo = new SBoxCollisionInfo();
				XmlNode boxCollisionNode = xmlNode.SelectSingleNode("SBoxCollisionInfo");
				ParseBoxCollisonInfo(boxCollisionNode, boxCollisionInfo);
				effectInfo.boxCollisionInfo = boxCollisionInfo;
				
				string isBreakDestory = xmlNode.SelectSingleNode("isBreakDestory").InnerText;
				effectInfo.isBreakDestory = bool.Parse(isBreakDestory);

				string soundName = xmlNode.SelectSingleNode("soundName").InnerText;
				effectInfo.soundName = soundName;
				
				// Names other than effectInfo1 to effectInfo4, including a missing attribute
				// (empty string), discard the parsed effect; a repeated name lets the later
				// element replace the earlier one.
				switch (e.GetAttribute("name"))
				{
					case "effectInfo1": 		aniInfo.effectInfo1 = effectInfo; break;
					case "effectInfo2": 		aniInfo.effectInfo2 = effectInfo; break;
					case "effectInfo3": 		aniInfo.effectInfo3 = effectInfo; break;
					case "effectInfo4": 		aniInfo.effectInfo4 = effectInfo; break;
				default:
				{
					break;	
				}
				}
			}
							
		}

        /// <summary>
        /// Builds one SAnimationInfo per SAnimationInfo element, including its nested effects and
        /// hit box, and stores it in the SSkillInfo field chosen by the element's "name" attribute.
        /// Each child read from animationName to effect4Time is required; a missing one throws
        /// NullReferenceException on InnerText.
        /// </summary>
        public void ParseAniInfo(XmlNodeList aniNodeList, SSkillInfo skillInfo)
		{
			foreach (XmlNode xmlNode in aniNodeList)
			{				
				XmlElement e = xmlNode as XmlElement;
               SAnimationInfo aniInfo = new SAnimationInfo();			
				
				// Read animation name
				string animationName = xmlNode.SelectSingleNode("animationName").InnerText;
				aniInfo.animationName = animationName;
				
				// Read animation type
				string animationType = xmlNode.SelectSingleNode("type").InnerText;
				// Type codes 1, 2 and 3 map to ONCE, LOOP and FIXED; other codes leave type at its
				// initial value.
				switch(int.Parse(animationType))
				{
					case 1: aniInfo.type = SAnimationInfo.SAnimationType.ONCE; break;
					case 2: aniInfo.type = SAnimationInfo.SAnimationType.LOOP; break;
					case 3: aniInfo.type = SAnimationInfo.SAnimationType.FIXED; break;
				default:
				break;
				}

				string fixedTime = xmlNode.SelectSingleNode("fixedTime").InnerText;
				aniInfo.fixedTime = float.Parse(fixedTime);
								
				string isLockTarget = xmlNode.SelectSingleNode("isLockTarget").InnerText;
				aniInfo.isLockTarget = bool.Parse(isLockTarget);
						
				string isAllowRotation = xmlNode.SelectSingleNode("isAllowRotation").InnerText;
				aniInfo.isAllowRotation = bool.Parse(isAllowRotation);
						
				string castEffectFrame1 = xmlNode.SelectSingleNode("castEffectTime1").InnerText;
				aniInfo.castEffectTime1 = float.Parse(castEffectFrame1);
				
				string castEffectFrame2 = xmlNode.SelectSingleNode("castEffectTime2").InnerText;
				aniInfo.castEffectTime2 = float.Parse(castEffectFrame2);
				
				string castEffectFrame3 = xmlNode.SelectSingleNode("castEffectTime3").InnerText;
				aniInfo.castEffectTime3 = float.Parse(castEffectFrame3);
				
				string castEffectFrame4 = xmlNode.SelectSingleNode("castEffectTime4").InnerText;
				aniInfo.castEffectTime4 = float.Parse(castEffectFrame4);
				
				string startEndure = xmlNode.SelectSingleNode("startEndureTime").InnerText;
				aniInfo.startEndureTime = float.Parse(startEndure);
				
				string endureTime = xmlNode.SelectSingleNode("endureTime").InnerText;
				aniInfo.endureTime = float.Parse(endureTime);
				
				string stiffTime = xmlNode.SelectSingleNode("stiffTime").InnerText;
				aniInfo.stiffTime = float.Parse(stiffTime);
				
				string isUseTrack = xmlNode.SelectSingleNode("isUseTrack").InnerText;
				aniInfo.isUseTrack = bool.Parse(isUseTrack);

				string speed = xmlNode.SelectSingleNode("speed").InnerText;
				aniInfo.speed = float.Parse(speed);
				
				string isEndureAllAni = xmlNode.SelectSingleNode("isEndureAllAni").InnerText;
				aniInfo.isEndureAllAni =  bool.Parse(isEndureAllAni);
				
				string isStiffAllAni = xmlNode.SelectSingleNode("isStiffAllAni").InnerText;
				aniInfo.isStiffAllAni = bool.Parse(isStiffAllAni);				
				
				string soundName = xmlNode.SelectSingleNode("soundName").InnerText;
				aniInfo.soundName = soundName;
				
				string startSoundTime = xmlNode.SelectSingleNode("startSoundTime").InnerText;
				aniInfo.startSoundTime = float.Parse(startSoundTime);
				
				string isSoundLoop = xmlNode.SelectSingleNode("isSoundLoop").InnerText;
				aniInfo.isSoundLoop = bool.Parse(isSoundLoop);
				
				string soundIntervalTime = xmlNode.SelectSingleNode("soundIntervalTime").InnerText;
				aniInfo.soundIntervalTime = float.Parse(soundIntervalTime);
				
				string soundName2 = xmlNode.SelectSingleNode("soundName2").InnerText;
				aniInfo.soundName2 = soundName2;
				
				string startSoundTime2 = xmlNode.SelectSingleNode("startSoundTime2").InnerText;
				aniInfo.startSoundTime2 = float.Parse(startSoundTime2);
				
				string isSoundLoop2 = xmlNode.SelectSingleNode("isSoundLoop2").InnerText;
				aniInfo.isSoundLoop2 = bool.Parse(isSoundLoop2);
				
				string soundIntervalTime2 = xmlNode.SelectSingleNode("soundIntervalTime2").InnerText;
				aniInfo.soundIntervalTime2 = float.Parse(soundIntervalTime2);
				
				string isMove = xmlNode.SelectSingleNode("isMove").InnerText;
				aniInfo.isMove = bool.Parse(isMove);
				
				string moveSpeed = xmlNode.SelectSingleNode("moveSpeed").InnerText;
				aniInfo.moveSpeed = float.Parse(moveSpeed);

				string isRepairPos = xmlNode.SelectSingleNode("isRepairPos").InnerText;
				aniInfo.isRepairPos = bool.Parse(isRepairPos);
				
				string isReverse = xmlNode.SelectSingleNode("isReverse").InnerText;
				aniInfo.isReverse = bool.Parse(isReverse);

				string isFaint = xmlNode.SelectSingleNode("isFaint").InnerText;
				aniInfo.isFaint = bool.Parse(isFaint);
				
				string isMultiEffect1 = xmlNode.SelectSingleNode("isMultiEffect1").InnerText;
				aniInfo.isMultiEffect1 = bool.Parse(isMultiEffect1);

				string effect1Count = xmlNode.SelectSingleNode("effect1Count").InnerText;
				aniInfo.effect1Count = int.Parse(effect1Count);
				
				string effect1Time = xmlNode.SelectSingleNode("effect1Time").InnerText;
				aniInfo.effect1Time = float.Parse(effect1Time);

				string isMoveCollision = xmlNode.SelectSingleNode("isMoveCollision").InnerText;
				aniInfo.isMoveCollision = bool.Parse(isMoveCollision);

				string camerShakeType = xmlNode.SelectSingleNode("cameraShakeType").InnerText;
				// Only code 1 (UP) is recognised; any other value keeps the initial
				// cameraShakeType.
				switch(int.Parse(camerShakeType))
				{
					case 1: aniInfo.cameraShakeType = SAnimationInfo.SCameraShakeType.UP; break;
				default:
				break;
				}
				
				string cameraShakeStartTime = xmlNode.SelectSingleNode("cameraShakeStartTime").InnerText;
				aniInfo.cameraShakeStartTime = float.Parse(cameraShakeStartTime);

				string cameraShakeTime = xmlNode.SelectSingleNode("cameraShakeTime").InnerText;
				aniInfo.cameraShakeTime = float.Parse(cameraShakeTime);

				string cameraShakeAmount = xmlNode.SelectSingleNode("cameraShakeAmount").InnerText;
				aniInfo.cameraShakeAmount = float.Parse(cameraShakeAmount);

				string isMultiEffect2 = xmlNode.SelectSingleNode("isMultiEffect2").InnerText;
				aniInfo.isMultiEffect2 = bool.Parse(isMultiEffect2);
				
				string effect2Count = xmlNode.SelectSingleNode("effect2Count").InnerText;
				aniInfo.effect2Count = int.Parse(effect2Count);
				
				string effect2Time = xmlNode.SelectSingleNode("effect2Time").InnerText;
				aniInfo.effect2Time = float.Parse(effect2Time);
				
				string isMultiEffect3 = xmlNode.SelectSingleNode("isMultiEffect3").InnerText;
				aniInfo.isMultiEffect3 = bool.Parse(isMultiEffect3);

				string effect3Count = xmlNode.SelectSingleNode("effect3Count").InnerText;
				aniInfo.effect3Count = int.Parse(effect3Count);
				
				string effect3Time = xmlNode.SelectSingleNode("effect3Time").InnerText;
				aniInfo.effect3Time = float.Parse(effect3Time);
				
				string isMultiEffect4 = xmlNode.SelectSingleNode("isMultiEffect4").InnerText;
				aniInfo.isMultiEffect4 = bool.Parse(isMultiEffect4);
				
				string effect4Count = xmlNode.SelectSingleNode("effect4Count").InnerText;
				aniInfo.effect4Count = int.Parse(effect4Count);
				
				string effect4Time = xmlNode.SelectSingleNode("effect4Time").InnerText;
				aniInfo.effect4Time = float.Parse(effect4Time);
				
                // The XPath is relative to xmlNode, so only direct SEffectInfo children of this
                // animation are read as its effects.
                var nodelist2 = xmlNode.SelectNodes("SEffectInfo");
                ParseEffectInfo(nodelist2, aniInfo);

				SBoxCollisionInfo boxCollisionInfo = new SBoxCollisionInfo();
				XmlNode boxCollisionNode = xmlNode.SelectSingleNode("SBoxCollisionInfo");
				ParseBoxCollisonInfo(boxCollisionNode, boxCollisionInfo);
				aniInfo.boxCollisionInfo = boxCollisionInfo;
				
				//record the specified animation.
				switch (e.GetAttribute("name"))
				{
					// Six slots are recognised; any other name discards this animation, and a
					// repeated name replaces the earlier animation in that slot.
					case "castAnimation": 			skillInfo.castAnimation = aniInfo; break;
					case "channelAnimation": 		skillInfo.channelAnimation = aniInfo; break;
					case "stopAnimation": 			skillInfo.stopAnimation = aniInfo; break;
					case "hurtAnimation": 			skillInfo.hurtAnimation = aniInfo; break;
					case "hurtContinueAnimation": 	skillInfo.hurtContinueAnimation = aniInfo; break;
					case "hurtStopAnimation": 		skillInfo.hurtStopAnimation = aniInfo; break;
				default:
				{
					break;	
				}
				}
			}
		}
		
		/// <summary>
		/// Reads every skillInfo element under the skillInfos root and adds one SSkillInfo per
		/// distinct skillId to skillInfoDic. It runs on the worker thread started by Parse.
		/// </summary>
		public void ParseSkillInfo(XmlDocument xmlDoc, Dictionary<int, SSkillInfo> skillInfoDic)
		{			
			// The path is evaluated from the document node, so the root element must be named
			// skillInfos; any other root yields an empty list and adds no entries.
			XmlNodeList xmlNodeList = xmlDoc.SelectNodes("skillInfos/skillInfo");
			
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				SSkillInfo skillInfo = new SSkillInfo();
				
				string skillIdText = xmlNode.SelectSingleNode("skillId").InnerText;
				skillInfo.skillId = int.Parse(skillIdText);
				
				string skillName = xmlNode.SelectSingleNode("skillName").InnerText;
				skillInfo.skillName = skillName;
				
				string isForce = xmlNode.SelectSingleNode("isForce").InnerText;
				skillInfo.isForce = bool.Parse(isForce);
				
				string isAllowRotation = xmlNode.SelectSingleNode("isAllowRotation").InnerText;
				skillInfo.isAllowRotation = bool.Parse(isAllowRotation);
				
				string rotationSpeed = xmlNode.SelectSingleNode("rotationSpeed").InnerText;
				skillInfo.rotationSpeed = float.Parse(rotationSpeed);
								
				string targetRange = xmlNode.SelectSingleNode("targetRange").InnerText;
				skillInfo.targetRange = float.Parse(targetRange);
				
				string castTime = xmlNode.SelectSingleNode("skillEffectCastTime").InnerText;
				skillInfo.skillEffectCastTime = float.Parse(castTime);

				// Skill-level effects are parsed before animations; both write into the same
				// skillInfo, which goes into the dictionary only once it is fully built.
				XmlNodeList SkillEffInfoList = xmlNode.SelectNodes("SEffectInfo");
				ParseSkillEffectInfo(SkillEffInfoList, skillInfo);
				
				XmlNodeList aniNodeList = xmlNode.SelectNodes("SAnimationInfo");
				ParseAniInfo(aniNodeList, skillInfo);
				
				// The first skill with a given id wins: a later duplicate is fully parsed, then
				// logged and discarded, so it never replaces the stored entry.
				if (skillInfoDic.ContainsKey(skillInfo.skillId) == true){
					Debuger.LogError("SkillInfo is already in the skillInfoDic ! ===================> ParseSKillInfo");
					continue;
				}
				skillInfoDic.Add(skillInfo.skillId, skillInfo);		
			}			
		}
		
		/// <summary>
		/// Starts loading and returns at once; skillInfoDic is filled later on a background thread,
		/// and the caller learns of completion only through SkillInfoManager.skillInfoHasBeenLoaded
		/// being set to 1.
		/// </summary>
		public void Parse(Dictionary<int, SSkillInfo> skillInfoDic)
		{			
            // A bundle in the persistent data folder takes priority; the copy under
            // StreamingAssets is used only when that file does not exist.
            string filepath = PlatformDefine.PersistentDataPath() + "standalone_skillInfo.bundle";
            if (!File.Exists(filepath))
            {
                filepath = PlatformDefine.StreamingAssets() + "standalone_skillInfo.bundle";
            }
            Debuger.Log("before" + filepath);
            AssetBundle bundle = AssetBundle.CreateFromFile(filepath);

            Debuger.Log("after" + filepath);
            // The text asset is loaded here, before the thread starts, and only its raw bytes are
            // passed to the worker, keeping Unity asset calls on the calling thread.
            TextAsset asset = bundle.Load("skillInfo") as TextAsset;
            System.Threading.Thread readSkillTh = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(
                (param) => {
                    System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                    MemoryStream ms = new MemoryStream((byte[])param);
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, XmlDocument does not fetch external resources such as DTDs
                    // named in the XML; the document is read from the in-memory bytes alone.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(ms);
                    ms.Close();
                    ParseSkillInfo(xmlDoc, skillInfoDic);
                    // Set last, after the dictionary is complete; Interlocked.Exchange makes the
                    // write atomic for a thread that polls the flag. If any parse step throws, the
                    // thread ends before this line and the flag stays unset.
                    System.Threading.Interlocked.Exchange(ref SkillInfoManager.skillInfoHasBeenLoaded, 1);
                }
                )
                );
            // asset.bytes becomes the lambda's param and is cast back to byte[] inside the thread.
            readSkillTh.Start(asset.bytes);
		}
	}
}
