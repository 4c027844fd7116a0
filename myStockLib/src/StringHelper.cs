/*
 * Two text helpers. ToSingleChar maps full-width characters to their ASCII forms. GetPinYin builds
 * a key of one character per input character: it normalises the string with ToSingleChar, drops
 * hyphens and passes each remaining character through GetPYChar. GetPYChar leaves characters below
 * 256 unchanged and encodes the rest as GB2312. It then turns the two bytes into a four-digit area
 * and position code. Codes 1601 to 5589 map to a letter through fixed ranges, codes 5601 to 8794
 * index into the PinYin string, and anything else becomes '*'.
 */
using System;
using System.Text;

namespace myStockLib
{
public class StringHelper
{
	//转半角的函数(DBC case)
	/*
	半角
	0X0020--0X007e
	全角
	0x3000--0x303F 标点、符号
	0xff00--0xffef 全角字符
	*/
	public static string ToSingleChar(string input)
	{
		char[] chars = input.ToCharArray();
		for (int i = 0; i < chars.Length; i++)
		{
			// The ideographic space lies outside the 65281 to 65374 block below, so it needs its
			// own case. The continue skips the range test for the value just written.
			if (chars[i] == 12288) //全角空格12288转为半角空格32
			{
				chars[i] = (char)32;
				continue;
			}

			// Both bounds are exclusive, so only 65281 to 65374 convert, and each value sits
			// exactly 65248 above its ASCII counterpart. For example, 65297 - 65248 = 49. Every
			// other character is left as it is.
			if (chars[i] > 65280 && chars[i] < 65375) //转换开始, 65281-65374应返回33-126
			{
				chars[i] = (char)(chars[i] - 65248);
			}
		}

		return new string(chars);
	}

	//得到汉字的拼音声母
	private static string PinYin = "chǎng nǎn pì chà ā ái ǎi ài ān áng āo ào bā bá" +
		" bǎ bà ba bāi bái bǎi bài ba bān bǎn bàn bāng bǎng bàng bāo bǎo bào bēi běi" +
		" bèi bēn běn bèn bēng bèng bī bí bǐ bì biān biǎn biàn biāo biǎo biào bié bīn" +
		" bīng bǐng bìng bō bǒ bǔ bù bā bá bǎ bà bāi bái bǎi bài bān bǎn bàn bāng" +
		" bǎng bàng bāo bǎo bào bēi běi bèi bēn běn bèn bēng bèng bī bí bǐ bì biān" +
		" biǎn biàn biāo biǎo biào bié bīn bīng bǐng bìng bō bǒ bǔ bù . cā cǎ cāi" +
		" cái cǎi cài cān cán cǎn càn cāng cáng cǎng càng cāo cǎo cào cè céng cèng" +
		" cěi cèi cēn cén cèn cēng céng chā chǎ chǎi chāi chái chān chán chǎn chàn" +
		" chāng cháng chǎng chàng chāo cháo chǎo chǎr chāu chāu chào ché chē chě" +
		" chè chēn chén chēng chéng chěng chèng chī chí chǐ chì chōng chóng chòng" +
		" chōu chóu chǒu chòu chū chú chǔ chù chuāi chuǎi chuài chuān chuán chuǎn" +
		" chuàn chuāng chuáng chuǎng chuàng chuī chuí chuǐ chuì chūn chún chǔn chǔn" +
		" chùn chuò chuō . dā dǎ dāi dǎi dài dān dǎn dàn dāng dǎng dàng dāo dǎo dào" +
		" de dēn děng de děi děng de dì dēi děi děng děng děng dèng děng de dēng" +
		" děng de děng dèng dèng děng děng děng děng děng děng děng děi děng děi děi" +
		" děng děng děng děi dèi děng děn děng děng děng děng děng děng děng děng" +
		" děng děi děi děi děng děng děi děi děng děi děai děi děi děi děi děi děi" +
		" děuī děi děi děi děi děi děi děi děi děi de di děi děi děi děi děi děi děi" +
		" děi děi děi . děi děi děi děi děi děi děi děi děi děi děi děi děi děi děi" +
		" děi děi děi děi děi děi děi děi děi děi děi děi děi děi děi děi děi děi děi" +
		" děi děi děi děi děi děi děi děi děi děi děi děi děi děi děi děi děi děi děi" +
		" děi děi dēn dēn dèn děn dēng děng dèng děng dèng děng děng děng děng děng" +
		" děng dī dǐ dì dian diān diǎn diǎn diàn diào diàn diǎn diàn diāo diǎo dié dīng" +
		" dǐng dìng diū to dōng dǒng dòng dōu dǒu dòu dū dǔ dù duān duǎn duàn duī duì" +
		" duí duǐ duǐ duì duì dūn dǔn dùn duō duǎn duǎn duàn chǔn chǒn chàn chùn chǔn" +
		" chūn chǔn chǔn chún chún chūn . ě é ě è ēi é ěn èn ér ěr ér èr ěr èr èr" +
		" ér ěr ěr ěr ěr èr èr èr . fǎ fá fǎ fá fāng fáng fǎng fàng fā fēi fèi fēn" +
		" fén fěn fèn fēng fěng fèng fō fú fǔ fù . gē gé gě gè gěi gēn gěn gēng gěng" +
		" gèng gòng gōng gǒng gòng gòng gōng gǒng gòng gōu gòu gū gǔ gù guā guǎ guà" +
		" guāi guǎi guǎi guā guǎ guā guā guǎ guǎi guāi guāng guǎng guǎng guàng guǎng" +
		" guāng guǎng guàng guàng guàng guī guǐ guì kùn guō guāng guǎng guàng . hǎ" +
		" hā hāi hái hǎi hài hān hán hǎn hàn hāng háng hǎng hàng hāo hǎo hào hē hé" +
		" hè hèi hēi hén hěn hèn héng hèng hǒng hōng hòng hòu hōu hǒu hòu hū hú hǔ" +
		" hù hū hū hàn hàn huāng huáng huǎng huàng huā huá huà huái huài huī huí" +
		" huǐ huì hún hùn huò huǒ . jī jí jǐ jì jiā jiá jiǎ jià jiān jiǎn jiàn jiāo" +
		" jiǎo jiào jiē jiě jiè jīn jǐn jìn jīng jǐng jìng jiū jiú jiǔ jiù jū jú jǔ" +
		" jù juān juǎn juàn juē jué juè juàn juàn juān juàn jūn jùn juàn . kǎ kā kái" +
		" kǎi kài kān kǎn kàn kāng kàng kǎo kào kē ké kě kèn kēng kǒng kōng kǒu kòu" +
		" kū kǔ kù kuā kuǎ kuài kuān kuài kuāng kuàng kuǐ kūn kùn kuò . lā là la" +
		" láng lǎng là lāo láo lǎo lǎo lào lè lěi lèi lèng là le lěng lí li lǐ lǐn" +
		" liáng liǎng lián lián liǎn liǎn liàn liàn liè liú liǔ liù lüè lüè liǎng lóng" +
		" lǒng lòng lóng lǒu lòu lù lǜ luàn luàn lún lún lùn lǜ lǜ lǜ lǚ lǚ . mā má" +
		" mǎ mà mā má mǎ mà mái mǎi máo mào mē mèi méi měi mén me menmèn mèng mī mí" +
		" mǐ mì miǎn miàn miào miē mín míng mǐng mìng miū miù mō mǒ mó miù miǎo . nā" +
		" ná nǎ nà nǎi náng nǎng nēi néi nèi nān nán nǎn nàn nāng náng nǎng nàng nāo" +
		" náo náo nǎo hǎo nào nēi náng năng nàng néi nèi nén néng néng nèn nèn lěng" +
		" néng ní nǐ nǐ niān nián nián niǎn niàn niàng niào niē niè niè niè niào niě" +
		" nín nìn níng níng nǐng nìng niū miù nuō ó ǒ ò ōu ǒu òuōu pā pá pà pāi pāo" +
		" páo pǎo pào péi pèi pēn pēng péng pèng pī pí pǐ piāo piāo piáo piǎo piǎo" +
		" piào piē pǐn piào pīn pín pìn pīng píng pǐng pō pō pǒ pǒ pǒ pò pò pōu póu" +
		" pōu pōu cén cén cēn pōu pōu pōu pōu pōu pōu pōu pōu pū pǔ pǔ pò pù pù pù" +
		" qī qí qí qì qì qì qiā qiān qián qián qiǎn qiàn qiāng qiáng qiáng qiǎng" +
		" qiǎng qiàng qiāo qiāo qiāo qiáo qiǎo qiǎo qiào qiào qiào qié qié qiě qiè" +
		" qiè qiè qīn qín qǐn qìn qīng qīng qíng qíng qǐng qǐng qìng qìng qiōng" +
		" qiū qiū qiú qiǔ qiā qiǎng qiàng qiào qiě piǎo qiē qiè qiè qiè qīn qǐn" +
		" qīng qiū qiū quān quǎn quān quàn quán quàn què quē quē qún qūn què què" +
		" què què qún qún qún qún . rān rán rǎn rǎng ráo rǎo rào rě rě rén rèn rēng" +
		" réng rī rì róng róng ròu rú rǔ rǔ rù ruǎn ruǎn ruò rǎn rǎo . sā sǎ sāi sǎi" +
		" sài sān sǎn sàn sāng sǎng sǎng sàng sāo sǎo sào sè sēn sèn sēng sèng sè" +
		" sè sè sè sè sè sè sè sè sè sēn sēng sēng sēn séng sī sǐ sì suān suàn suī" +
		" sūn sǔn sǔn suō suǎn suàn sǎn . tā tǎ tà tāi tài tān tán tǎn tàn tāng tǎng" +
		" tàng tāo tāo tǎo tǎo tào téng téng téng téng téi téng tī tì tì tiān tián" +
		" tián tiǎn tiǎn tiǎn tiàn tiāo tiǎo tiào tiē tiě tīng tīng tǐng tìng tōng" +
		" tóng tǒng tǒng tòng tòng tōu tóu tóu tǒu tǒu tòu tū tǔ tǔ tú tú tǔ tù" +
		" tuī tuǐ tuì tūn tún tún tún tūn tūn tǔn tùn tún . wǎ wà wāi wǎi wài wān" +
		" wán wǎn wàn wāng wáng wǎng wàng wēi wéi wěi wèi wěi wěi wēi wèi wēn wén" +
		" wěn wèn wèng wēng wèng wēng wéng wéng wěng wèng wò wū wǔ wù . xī xí xì xiā" +
		" xiá xiǎ xià xiān xián xiǎn xiàn xiāng xiáng xiǎng xiàng xiāo xiáo xiǎo"+
		" xiào xiē xié xiě xiè xié xíng xīn xín xìn xīng xíng xǐng xìng xiōng xióng"+
		" xiū xiú xiǔ xiù xuē xuě xué xué xuè xún xués xuè xūn xún xūn xuān xuàn"+
		" xǔe xuè . yā yá yǎ yà yāi yán yǎn yàn yāng yáng yǎng yàng yāo yáo yào"+
		" yē yé yé yè yé yé yě yē yéng yēng yēng yī yí yǐ yì yōng yōng yǒng yǒu"+
		" yǒu yòu yòu yòu yū yú yǔ yǔ yù yù yù yù yù yù yù yù yù yù yù yù yù yù"+
		" yù yù . yuān yuān yuán yuàn yuè yue yué yūn yún yǔn yùn yǒng qiōng yōng"+
		" yōng zāi zāi zài zǎi zǎi zǎi zāng zǎng zāng zàng záo záo zào zé zé zé"+
		" zé zè zēn zéng zěng zèng zhā zhǎ zhá zhǎ zhà zhǎi zhāi zhǎi zhài zhān"+
		" zhān zhān zhǎn zhǎn zhàn zhàn zhān zhǎn zhàn zhāng zhāng zhāng zhǎng"+
		" zhǎng zháng zháng zhàng zhàng zhàng zhàng zhāo zhāo zháo zhǎo zháo"+
		" zhǎo zhào zhào cháo zhǎo zhào zhē zhē zhé zhé zhè zhè zhāi zhé zhè"+
		" zhèi zhěn zhēn zhēn zhěn zhèn zhēng zhǎng zhēng zhēng zhèng zhèng zhí"+
		" zhí zhǐ zhǐ zhì zhì zhì zhì zhōng zhōng zhǒng zhōng zhōng zhong zhōng"+
		" zhòng zhǒng zhòu zhōu zhǒu zhòu zhòu zhōu zhōu zhū zhū zhǔ zhǔ zhù"+
		" zhù zhù zhuǎi zhuǎi zhuān zhuān zhuān zhǎo zhuǎn zhuàn zhuàn zhuāng"+
		" zhuāng zhuǎng zhuàng zhàng zhuī zhuī zhūn zhǔn zhuó zhuó zhuàn zī zī"+
		" zǐ zì zì zì zōng zōng zǒng zǒng zòng zǒng zòng zòng zòu zòu zòu zòu"+
		" zū zǔ zǔ zù zǔ zuān zuān zuì zuǐ zuì zuǐ zuì zuì zūn zuī zuī zuī zuǐ"+
		" zuǐ zuì zuì zuì zuǐ zuì zuǐ zuì zuǐ zuì zuǐ zuǐ zuì zuì zuǐ zuì zuǐ"+
		" zuǐ zuì zuì zuì zuǐ zuì zuǐ zuǐ zuì zufǐ zufèi zhuāi zhuāi zhuāi"+
		" zhuāi zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn"+
		" zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn"+
		" zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn zhuàn"+
		" zhuàn zhuàn zhuàn zhuàn zhuàn zhuān zhuān zhuān zhuān zhuān zhuān zhuān"+
		" zhuān zhuān zhuān zhuān zhuān zhuān zhuān zhuān zhuān zhuān zhuān zhuān"+
		" zhuān zhuān zhuān zhuān zhuān zhuān zhuān zhuāng zhuāng zhuāng zhuāng"+
		" zhuāng zhuāng zhuāng zhuāng zhuāng zhuāng zhuāng zhuāng zhuāng zhuāng"+
		" zhuāng zhuāng zhuāng zhuāng zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng"+
		" zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng"+
		" zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng"+
		" zhuàng zhuàng zhuàng zhuàng zhuàng zhuàng";

	//获取一个汉字的拼音首字母。GB码两个字节分别减去160，转换成10进制码组合就可以得到区位码
	//例如汉字“你”的GB码是0xC4E3,0xC4-0xA0=0x24,0xE3-0xA0=0x43，0x24转成10进制是36，0x43是67，那么它的区位码就是3667，在对照表中读音为‘n’
	private static char GetPYChar(char c)
	{
		// Characters below 256 include the ASCII produced by ToSingleChar, so letters, digits and
		// punctuation go into the key unchanged.
		if (c < 256) return c;	//单字节字符原样返回
		byte[] array = new byte[2];
		// GB2312 encodes a Chinese character as two bytes, each from 0xA1 to 0xFE. Subtracting 160
		// from each byte therefore gives an area and a position from 1 to 94.
		array = System.Text.Encoding.GetEncoding("gb2312").GetBytes(c.ToString());
		// A character GB2312 cannot represent comes back as a single replacement byte, so it maps
		// to '*' instead of reaching the code arithmetic.
		if (array.Length < 2) return '*';
		// The code is area * 100 + position. Area 36 and position 67 give 3667, area 54 and
		// position 4 give 5404.
		int i = (Convert.ToInt16(array[0]) - 160) * 100 + (Convert.ToInt16(array[1]) - 160);
		//按照声母表顺序对应汉字rangtable是定义的一个按照拼音声母顺序排列汉字范围表,如1601～1636之间的汉字拼音全部都是以A打头的.
		if (i >= 1601 && i < 1637) return 'A';//1601-1636     36
		// The ranges are contiguous and tested in order, so the first match decides. No range
		// exists for I, U or V, so this table never returns those letters. Codes below 1601 fall
		// through every test.
		if (i >= 1637 && i < 1833) return 'B';//1637-1832     196
		if (i >= 1833 && i < 2078) return 'C';//1833-2077     245
		if (i >= 2078 && i < 2274) return 'D';//2078-2273     196
		if (i >= 2274 && i < 2302) return 'E';//2274-2301     28
		if (i >= 2302 && i < 2433) return 'F';//2302-2432     131
		if (i >= 2433 && i < 2594) return 'G';//2433-2593     161
		if (i >= 2594 && i < 2787) return 'H';//2594-2786     193
		if (i >= 2787 && i < 3106) return 'J';//2787-3105     319

		if (i >= 3106 && i < 3212) return 'K';//3106-3211     106
		if (i >= 3212 && i < 3472) return 'L';//3212-3471     260
		if (i >= 3472 && i < 3635) return 'M';//3472-3634     163
		if (i >= 3635 && i < 3722) return 'N';//3635-3721     87
		if (i >= 3722 && i < 3730) return 'O';//3722-3729     8

		if (i >= 3730 && i < 3858) return 'P';//3730-3857     128
		if (i >= 3858 && i < 4027) return 'Q';//3858-4026     169
		if (i >= 4027 && i < 4086) return 'R';//4027-4085     59

		if (i >= 4086 && i < 4390) return 'S';//4086-4389     304
		if (i >= 4390 && i < 4558) return 'T';//4390-4557     168

		if (i >= 4558 && i < 4684) return 'W';//4558-4683     126
		if (i >= 4684 && i < 4925) return 'X';//4684-4924     241
		if (i >= 4925 && i < 5249) return 'Y';//4925-5248     324
		// Unlike the others, this upper bound is inclusive. The 5404 from the example above lands
		// here and returns 'Z'. Codes 5590 to 5600 match nothing and end at the final '*'.
		if (i >= 5249 && i <= 5589) return 'Z';//5249-5589     341

		//二级汉字,按区位码在拼音表中查找
		if (i >= 5601 && i <= 8794)
		{
			// Here i always has four digits, so its first two digits are the area and its last two
			// are the position. For example, 5702 gives (57 - 56) * 94 + 2 = 96 and returns
			// PinYin[95], and 5601 gives idx 1 and returns PinYin[0].
			var tmp = i.ToString();
			var idx = (Convert.ToInt16(tmp.Substring(0, 2)) - 56) * 94 + Convert.ToInt16(tmp.Substring(tmp.Length - 2, 2));
			// Positions start at 1, so idx - 1 is the zero-based offset. The result is the single
			// character at that offset in PinYin.
			return PinYin[idx - 1];
		}

		return '*';
	}

	/// <summary>
	/// Null input throws inside ToSingleChar, and an empty string returns an empty string.
	/// </summary>
	public static string GetPinYin(string input)
	{
		// Normalising first turns full-width letters, digits and the full-width hyphen (65293
		// becomes 45) into ASCII. They then pass through GetPYChar unchanged, and the hyphen
		// removal also catches the full-width form.
		input = ToSingleChar(input);
		input = input.Replace("-", string.Empty);
		string tmp = string.Empty;
		for (int i = 0; i < input.Length; i++)
		{
			// Each remaining character adds exactly one character: itself, a range letter, a
			// character taken from PinYin, or '*'.
			tmp += GetPYChar(input[i]);
		}

		return tmp;
	}
}
}
