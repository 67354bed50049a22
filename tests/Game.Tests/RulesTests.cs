/*
 * Builds game classes directly instead of through a Play session: the save records, the XML node
 * tree, MemoryPool, FSMBase, the best time, TouchCamera and HashMessage. The tests that run frames
 * call Engine.Reset first.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RulesTests
    {
        [Fact]
        public void SaveManagerRegistersStagesAndCharacters()
        {
            SaveManager save = new SaveManager();
            StageSaveData stage = save.GetStageSaveData(4);
            // A stage record is made on its first request with index 4, no keys and a best time of
            // 5000. Later requests return the same instance.
            Assert.Equal((4, 0, 5000f), (stage.StageIndex, stage.KeyCount, stage.BestTime));
            Assert.Same(stage, save.GetStageSaveData(4));

            // 50101 is owned from the start. CheckCharacterUnlock refuses the unknown 50199,
            // unlocks 50102 once, and returns false once it is owned.
            Assert.True(save.CharacterUnlockLoadData(50101));
            Assert.False(save.CharacterUnlockLoadData(50102));
            Assert.False(save.CheckCharacterUnlock(50199));
            Assert.True(save.CheckCharacterUnlock(50102));
            Assert.False(save.CheckCharacterUnlock(50102));

            // This read of 50103 goes unchecked. After CharacterAllUnlock, 50103 reads as owned,
            // while 50104, read for the first time only afterwards, does not.
            save.CharacterUnlockLoadData(50103);
            save.CharacterAllUnlock();
            Assert.True(save.CharacterUnlockLoadData(50103));
            Assert.False(save.CharacterUnlockLoadData(50104));
        }

        [Fact]
        public void XmlNodesJoinTheirParent()
        {
            XMLElement root = new XMLElement("root", null, new List<IXMLNode>());
            XMLElement child = new XMLElement("child", root, new List<IXMLNode>());
            XMLText text = new XMLText("hello", child);
            // Passing a parent to the constructor adds the node to that parent's Children. A text
            // node's Children keeps nothing added to it.
            Assert.Same(child, Assert.Single(root.Children));
            Assert.Same(text, Assert.Single(child.Children));
            Assert.Same(child, text.Parent);
            Assert.Equal(XMLNodeType.Text, text.type);
            text.Children.Add(new XMLText("lost", null));
            Assert.Empty(text.Children);
        }

        [Fact]
        public void MemoryPoolHandsOutItsCopiesUntilExhausted()
        {
            Engine.Reset();
            GameObject prefab = Engine.MakePrefab(new GameObject("pooled"));
            MemoryPool pool = new MemoryPool();
            pool.Create(prefab, 2);
            GameObject a = pool.NewItem(), b = pool.NewItem();
            Assert.True(a.activeSelf && b.activeSelf && a != b);
            // Only two copies exist, so a third NewItem gives null while both are out.
            Assert.Null(pool.NewItem());
            pool.RemoveItem(a);
            Assert.False(a.activeSelf);
            // RemoveItem deactivates the copy and makes it the next one handed out.
            Assert.Same(a, pool.NewItem());
            pool.ClearItem();
            Assert.False(a.activeSelf || b.activeSelf);
            Assert.Empty(pool);
        }

        class Walker : FSMBase
        {
            public int idleRuns;
            protected override System.Collections.IEnumerator Idle()
            {
                idleRuns++;
                yield return null;
            }
        }

        [Fact]
        public void FsmRunsIdleAndSetsTheAnimatorState()
        {
            Engine.Reset();
            GameObject go = new GameObject("walker", typeof(Animator));
            Walker walker = go.AddComponent<Walker>();
            for (int i = 0; i < 3; i++) Engine.Frame();
            // Idle running at least twice in three frames shows the machine starts Idle again
            // after it finishes. The animator's state integer is set to Idle.
            Assert.True(walker.idleRuns >= 2);
            Assert.Equal((int)CharacterState.Idle, go.GetComponent<Animator>().GetInteger("state"));
        }

        [Fact]
        public void BestTimeOnlyRises()
        {
            PlayerManager player = new GameObject("player").AddComponent<PlayerManager>();
            player.BestTimeCheck(30);
            // A lower time does not replace the 30 already kept.
            player.BestTimeCheck(10);
            Assert.Equal(30, player.BestTime);
        }

        [Fact]
        public void TouchCameraPansWithOneFingerAndZoomsWithTwo()
        {
            Engine.Reset();
            Camera cam = new GameObject("cam", typeof(Camera)).GetComponent<Camera>();
            cam.gameObject.AddComponent<TouchCamera>();
            // One frame runs before any touch is queued, so the component has started when touches
            // arrive.
            Engine.Frame();
            Input.Enqueue(new[] { new Touch { position = new Vector2(500, 500) } });
            Input.Enqueue(new[] { new Touch { position = new Vector2(404, 500) } });
            Engine.Frame();
            Engine.Frame();
            // The finger moves 96 pixels left, from x 500 to 404, and the camera moves right past
            // x 0.4, so it pans against the finger.
            Assert.True(cam.transform.position.x > 0.4f);

            float size = cam.orthographicSize;
            Input.Enqueue(new[] { new Touch { position = new Vector2(400, 500) }, new Touch { position = new Vector2(600, 500) } });
            Input.Enqueue(new[] { new Touch { position = new Vector2(300, 500) }, new Touch { position = new Vector2(700, 500) } });
            Engine.Frame();
            Engine.Frame();
            // The fingers spread from 200 to 400 pixels apart and the orthographic size shrinks,
            // zooming in.
            Assert.True(cam.orthographicSize < size);
        }

        [Fact]
        public void HashMessageIsBase64HmacSha256()
        {
            // This is the well-known HMAC-SHA256 example for this sentence with the key "key",
            // Base64 encoded.
            Assert.Equal("97yD9DBThCSxMpjmqm+xQ+9NWaFJRhdZl0edvC0aPNg=",
                PlayRENREVIA.Util.HashMessage("The quick brown fox jumps over the lazy dog", "key"));
            // A null key still yields a fixed hash rather than an exception.
            Assert.Equal("/XrbFSwF74Dcz1Ch+kwF1aPsbalVdfwxKufF0JGDY1E=", PlayRENREVIA.Util.HashMessage("abc", null));
        }
    }
}
