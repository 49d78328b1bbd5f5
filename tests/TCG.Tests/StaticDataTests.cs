using System;
using System.Collections;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The client's own types loaded as the program loads them: StaticData.Initialize reads the
    // shipped ClientProto tables through the engine stand-in's Resources and the precompiled
    // serializer, and the client's lookups read them back.
    [Collection("Client state")]
    public class StaticDataTests
    {
        static IEnumerator Load(Action onDone)
        {
            yield return Globals.Instance.StartCoroutine(StaticData.Initialize());
            onDone();
        }

        [Fact]
        public void InitializeLoadsTheShippedTables()
        {
            if (Globals.Instance == null)
            {
                new GameObject("GlobalObject").AddComponent<Globals>();
                // Any status but NONE keeps Globals.Start from running the whole Startup.
                Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
            }
            bool done = false;
            Globals.Instance.StartCoroutine(Load(() => done = true));
            for (int i = 0; i < 1000 && !done; ++i)
            {
                Engine.Frame(1f / 30);
            }

            Assert.True(done);
            Assert.Equal("Shop", MessageManager.Instance.GetMessageInfo(6000));
            Assert.Equal(14, StaticData.ms_cardConfigDic.Count);
            Assert.Equal("http://127.0.0.1:18080/webapi_verify", StaticData.ms_misc["webapi_verify"]);
            Assert.Equal(1, StairInfo.MIN_LEVEL);
        }
    }
}
